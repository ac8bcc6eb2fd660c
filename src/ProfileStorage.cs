/*
 * Provides an Entity Framework Core context over a SQLite file named profiles.dat in the
 * application's base directory. Each store call adds the profile and saves at once. Lookups match
 * on the exact name; the fetch methods use First, which throws when no profile matches, so callers
 * can check the Exists methods first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IR6500Com.Entities;
using Microsoft.EntityFrameworkCore;

namespace IR6500Com;

public class ProfileStorage : DbContext
{
    private string dbPath;
    public DbSet<Profile> Profiles { get; set; }
    public DbSet<ExtendedProfile> ExtendedProfiles { get; set; }
    public DbSet<ExtendedProfileStep> ExtendedProfilesStep { get; set; }

    public ProfileStorage()
    {
        dbPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "profiles.dat");
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.UseSqlite($"Data Source={dbPath}");

    public void StoreProfile(Profile profile)
    {
        this.Add(profile);
        SaveChanges();
    }

    public void StoreProfile(ExtendedProfile profile)
    {
        this.Add(profile);
        SaveChanges();
    }

    public Profile FetchProfile(string name)
    {
        return Profiles.Where(profile => profile.Name == name).First();
    }

    public List<Profile> FetchAllProfiles()
    {
        return Profiles.ToList();
    }

    public bool ExtendedProfileExists(string name)
    {
        return ExtendedProfiles.Where(ep => ep.Name == name).Any();
    }

    public ExtendedProfile FetchExtendedProfile(string name)
    {
        // Include loads the Steps collection in the same query, so it is filled when the profile
        // is returned.
        return ExtendedProfiles.Where(ep => ep.Name == name).Include(e => e.Steps).First();
    }

    public bool ProfileExists(string name)
    {
        // Returns true when one or more profiles share the name, since names are not checked for
        // uniqueness here.
        return Profiles.Where(p => p.Name == name).Count() > 0;
    }
}
