/*
 * Checks ProfileStorage against a real SQLite file. Profiles are stored through one context and
 * read back through another, so the values come from the database and not from objects the first
 * context still tracks.
 */
using IR6500Com;
using IR6500Com.Entities;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IR6500Com.Tests;

/// <summary>
/// Each test starts from a new profiles.dat beside the test assembly, migrated as a caller does.
/// </summary>
public class ProfileStorageTests
{
    public ProfileStorageTests()
    {
        // Pooled connections from an earlier test can keep profiles.dat open. Clearing them first
        // lets the delete and the new migration start from no file.
        SqliteConnection.ClearAllPools();
        File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profiles.dat"));
        using var storage = new ProfileStorage();
        storage.Database.Migrate();
        // After migrating, the model must match the migrations. A model change without a matching
        // migration fails every test in this class.
        Assert.False(storage.Database.HasPendingModelChanges());
    }

    [Fact]
    public void ProfileIsStoredListedAndFetchedByName()
    {
        using (var storage = new ProfileStorage())
        {
            storage.StoreProfile(NewProfile("Lead free"));
            storage.StoreProfile(NewProfile("Leaded"));
        }

        using var reader = new ProfileStorage();
        Profile fetched = reader.FetchProfile("Lead free");
        // NewProfile gives each field a distinct value, so two swapped columns would show up here.
        Assert.Equal(("Lead free", "r8", "l1", "t3", "hb", "md", true),
            (fetched.Name, fetched.R8, fetched.L1, fetched.T3, fetched.Hb, fetched.MaxDelta, fetched.EmergencyStop));
        Assert.True(reader.ProfileExists("Leaded"));
        Assert.False(reader.ProfileExists("Unknown"));
        // Names come back in the order the profiles were stored.
        Assert.Equal(new[] { "Lead free", "Leaded" }, reader.FetchAllProfiles().Select(p => p.Name));
    }

    [Fact]
    public void ExtendedProfileIsStoredAndFetchedWithItsSteps()
    {
        using (var storage = new ProfileStorage())
        {
            storage.StoreProfile(new ExtendedProfile
            {
                Name = "BGA",
                Steps = new List<ExtendedProfileStep>
                {
                    new() { Name = "Preheat", Ramp = "1.5", Temperature = "150", Dwell = "010", BedTemperature = "120", WaitForBed = true },
                    new() { Name = "Reflow", Ramp = "2", Temperature = "235", Dwell = "005" },
                },
            });
        }

        using var reader = new ProfileStorage();
        Assert.True(reader.ExtendedProfileExists("BGA"));
        Assert.False(reader.ExtendedProfileExists("Unknown"));
        // Steps are sorted by Id, which follows insertion order, before they are compared.
        var steps = reader.FetchExtendedProfile("BGA").Steps.OrderBy(s => s.Id).ToList();
        Assert.Equal(new[] { "Preheat", "Reflow" }, steps.Select(s => s.Name));
        Assert.Equal(("1.5", "150", "010", "120", true),
            (steps[0].Ramp, steps[0].Temperature, steps[0].Dwell, steps[0].BedTemperature, steps[0].WaitForBed));
        // A step stored without BedTemperature reads back as null, which relies on the column
        // relaxed by NullableBedTemperature.
        Assert.Null(steps[1].BedTemperature);
    }

    [Fact]
    public void FetchingAnUnknownNameThrows()
    {
        using var storage = new ProfileStorage();

        // Unknown names throw instead of returning null, which is why the example program checks
        // ProfileExists before fetching.
        Assert.Throws<InvalidOperationException>(() => storage.FetchProfile("Unknown"));
        Assert.Throws<InvalidOperationException>(() => storage.FetchExtendedProfile("Unknown"));
    }

    private static Profile NewProfile(string name) => new()
    {
        Name = name,
        R1 = "r1", R2 = "r2", R3 = "r3", R4 = "r4", R5 = "r5", R6 = "r6", R7 = "r7", R8 = "r8",
        L1 = "l1", L2 = "l2", L3 = "l3", L4 = "l4", L5 = "l5", L6 = "l6", L7 = "l7", L8 = "l8",
        T1 = "t1", T2 = "t2", T3 = "t3", T4 = "t4", T5 = "t5", T6 = "t6", T7 = "t7", T8 = "t8",
        Hb = "hb", EmergencyStop = true, MaxDelta = "md",
    };
}
