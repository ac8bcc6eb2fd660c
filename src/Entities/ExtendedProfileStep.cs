/*
 * One named step of an extended profile, with ramp, temperature and dwell kept as text plus an
 * optional bed temperature.
 */
namespace IR6500Com.Entities;

public class ExtendedProfileStep
{
    public long? Id { get; set; }

    public long ExtendedProfileId { get; set;}

    public required string Name { get; set; }

    public required string Ramp { get; set; }

    public required string Temperature { get; set; }

    public required string Dwell { get; set; }

    public string? BedTemperature { get; set; }

    public bool WaitForBed { get; set; }
}
