/*
 * Builds the first SQLite schema for ProfileStorage. Up creates three tables: one of extended
 * profiles, a flat table of profiles with eight ramp, set-point and dwell columns each, and a step
 * table that points at its extended profile. Down removes the same three tables. The id in the
 * Migration attribute is what EF Core records in its migrations history table, so Migrate runs
 * this class only on a database that has not yet recorded that id.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace IR6500Com.Migrations
{
    /// <summary>
    /// First migration: creates the three tables. BedTemperature starts out required;
    /// NullableBedTemperature relaxes it.
    /// </summary>
    [DbContext(typeof(ProfileStorage))]
    [Migration("20250105000000_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <summary>
        /// Every column is created non-null. Values such as ramps, set points and dwell times are
        /// stored as TEXT, and the bool columns are stored as SQLite INTEGER.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This table is created before the step table because the step table's foreign key
            // refers to it. SQLite assigns the long autoincrement Id on insert.
            migrationBuilder.CreateTable(
                name: "ExtendedProfiles",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ExtendedProfiles", x => x.Id);
                });

            // Profiles uses int ids, unlike the long ids of the other two tables. Each row holds a
            // whole profile, with steps 1 to 8 spread over the R, L and T columns rather than in a
            // child table.
            migrationBuilder.CreateTable(
                name: "Profiles",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    R1 = table.Column<string>(type: "TEXT", nullable: false),
                    R2 = table.Column<string>(type: "TEXT", nullable: false),
                    R3 = table.Column<string>(type: "TEXT", nullable: false),
                    R4 = table.Column<string>(type: "TEXT", nullable: false),
                    R5 = table.Column<string>(type: "TEXT", nullable: false),
                    R6 = table.Column<string>(type: "TEXT", nullable: false),
                    R7 = table.Column<string>(type: "TEXT", nullable: false),
                    R8 = table.Column<string>(type: "TEXT", nullable: false),
                    L1 = table.Column<string>(type: "TEXT", nullable: false),
                    L2 = table.Column<string>(type: "TEXT", nullable: false),
                    L3 = table.Column<string>(type: "TEXT", nullable: false),
                    L4 = table.Column<string>(type: "TEXT", nullable: false),
                    L5 = table.Column<string>(type: "TEXT", nullable: false),
                    L6 = table.Column<string>(type: "TEXT", nullable: false),
                    L7 = table.Column<string>(type: "TEXT", nullable: false),
                    L8 = table.Column<string>(type: "TEXT", nullable: false),
                    T1 = table.Column<string>(type: "TEXT", nullable: false),
                    T2 = table.Column<string>(type: "TEXT", nullable: false),
                    T3 = table.Column<string>(type: "TEXT", nullable: false),
                    T4 = table.Column<string>(type: "TEXT", nullable: false),
                    T5 = table.Column<string>(type: "TEXT", nullable: false),
                    T6 = table.Column<string>(type: "TEXT", nullable: false),
                    T7 = table.Column<string>(type: "TEXT", nullable: false),
                    T8 = table.Column<string>(type: "TEXT", nullable: false),
                    Hb = table.Column<string>(type: "TEXT", nullable: false),
                    EmergencyStop = table.Column<bool>(type: "INTEGER", nullable: false),
                    MaxDelta = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Profiles", x => x.Id);
                });

            // Deleting a profile deletes its steps.
            migrationBuilder.CreateTable(
                name: "ExtendedProfilesStep",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ExtendedProfileId = table.Column<long>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Ramp = table.Column<string>(type: "TEXT", nullable: false),
                    Temperature = table.Column<string>(type: "TEXT", nullable: false),
                    Dwell = table.Column<string>(type: "TEXT", nullable: false),
                    BedTemperature = table.Column<string>(type: "TEXT", nullable: false),
                    WaitForBed = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ExtendedProfilesStep", x => x.Id);
                    // ExtendedProfileId is a long so that it matches the Id type of
                    // ExtendedProfiles, the key it points to.
                    table.ForeignKey(
                        name: "FK_ExtendedProfilesStep_ExtendedProfiles_ExtendedProfileId",
                        column: x => x.ExtendedProfileId,
                        principalTable: "ExtendedProfiles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The index on ExtendedProfileId lets the steps of one profile be found without
            // scanning the whole step table, which is the lookup made when a profile is fetched
            // with its steps.
            migrationBuilder.CreateIndex(
                name: "IX_ExtendedProfilesStep_ExtendedProfileId",
                table: "ExtendedProfilesStep",
                column: "ExtendedProfileId");
        }

        /// <summary>
        /// Drops in the reverse order of Up. The step table goes first while ExtendedProfiles,
        /// which its foreign key references, still exists.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ExtendedProfilesStep");

            migrationBuilder.DropTable(
                name: "Profiles");

            migrationBuilder.DropTable(
                name: "ExtendedProfiles");
        }
    }
}
