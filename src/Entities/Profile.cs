/*
 * Stores one named profile as text fields: eight R, eight L and eight T values, plus Hb and
 * MaxDelta and one boolean EmergencyStop flag; Id is a non-nullable int, unlike the nullable long
 * Id of the extended entities.
 */
namespace IR6500Com.Entities;

public class Profile
{
    public int Id { get; set; }

    public required string Name { get; set; }

    /// <summary>
    /// All 24 numbered fields are required strings, so every one must be set when the object is
    /// created.
    /// </summary>
    public required string R1 { get; set; }

    public required string R2 { get; set; }

    public required string R3 { get; set; }

    public required string R4 { get; set; }

    public required string R5 { get; set; }

    public required string R6 { get; set; }

    public required string R7 { get; set; }

    public required string R8 { get; set; }

    public required string L1 { get; set; }

    public required string L2 { get; set; }

    public required string L3 { get; set; }

    public required string L4 { get; set; }

    public required string L5 { get; set; }

    public required string L6 { get; set; }

    public required string L7 { get; set; }

    public required string L8 { get; set; }

    public required string T1 { get; set; }

    public required string T2 { get; set; }

    public required string T3 { get; set; }

    public required string T4 { get; set; }

    public required string T5 { get; set; }

    public required string T6 { get; set; }

    public required string T7 { get; set; }

    public required string T8 { get; set; }

    public required string Hb { get; set; }

    /// <summary>
    /// This is the only field that is neither a string nor required; it defaults to false when
    /// unset.
    /// </summary>
    public bool EmergencyStop { get; set; }

    public required string MaxDelta { get; set; }
}
