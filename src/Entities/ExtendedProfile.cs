/*
 * A named profile that owns its steps; Id is nullable, so it may be unset.
 */
namespace IR6500Com.Entities;

public class ExtendedProfile 
{
    public long? Id { get; set; }

    public required string Name { get; set; }

    public required ICollection<ExtendedProfileStep> Steps { get; set; }
}
