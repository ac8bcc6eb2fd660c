/*
 * Records one schema change for the ProfileStorage context, which lets the BedTemperature column
 * of ExtendedProfilesStep hold null, together with the complete model that results. Up relaxes the
 * column, and Down puts back the non-null rule with an empty-string default. BuildTargetModel
 * states the model as it stands once Up has run. The model snapshot that follows describes the
 * same three entities, ExtendedProfile, ExtendedProfileStep and Profile. EF Core compares the
 * current entity classes against that snapshot when the next migration is added, so the two model
 * descriptions have to agree.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace IR6500Com.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to ProfileStorage, and the Migration attribute
    /// gives its id. EF Core applies pending migrations in order of their ids, so the id fixes
    /// where this change runs relative to the others.
    /// </summary>
    [DbContext(typeof(ProfileStorage))]
    [Migration("20250111202308_NullableBedTemperature")]
    public class NullableBedTemperature : Migration
    {
        /// <summary>
        /// Up leaves out oldNullable, so the old column is taken as not null. The change only
        /// widens what the column accepts, so every existing value stays valid.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(
                name: "BedTemperature",
                table: "ExtendedProfilesStep",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");
        }

        /// <summary>
        /// Down returns the column to not null. oldNullable: true names the state being left, and
        /// defaultValue gives the column an empty-string default. Running Down after Up restores
        /// the column shape that Up started from.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(
                name: "BedTemperature",
                table: "ExtendedProfilesStep",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);
        }
        /// <summary>
        /// Describes every entity, key and relationship as they stand after Up, and EF Core reads
        /// it through the migration's target model. While this is the latest migration, it has to
        /// match BuildModel in the snapshot below.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "9.0.0");

            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfile", b =>
                {
                    // Ids are long values stored as INTEGER and produced by the database on
                    // insert, so new ExtendedProfile rows are added with no Id set.
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Id is the primary key of ExtendedProfiles, and steps point at it through
                    // ExtendedProfileId.
                    b.HasKey("Id");

                    b.ToTable("ExtendedProfiles");
                });

            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfileStep", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // BedTemperature has no IsRequired, unlike the other string properties of the
                    // step, and this matches the nullable column that Up creates. The remaining
                    // step strings stay not null.
                    b.Property<string>("BedTemperature")
                        .HasColumnType("TEXT");

                    b.Property<string>("Dwell")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long>("ExtendedProfileId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Ramp")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Temperature")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Booleans are stored in INTEGER columns, as EmergencyStop is on Profile.
                    b.Property<bool>("WaitForBed")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The index on the foreign key lets a profile's steps be found without
                    // scanning the whole ExtendedProfilesStep table.
                    b.HasIndex("ExtendedProfileId");

                    b.ToTable("ExtendedProfilesStep");
                });

            modelBuilder.Entity("IR6500Com.Entities.Profile", b =>
                {
                    // Profile keys on int rather than on long like the extended entities, and no
                    // relationship links it to them. It is a flat row of named fields.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("EmergencyStop")
                        .HasColumnType("INTEGER");

                    // Every string property of Profile, including Hb and Name, is required and
                    // stored as TEXT. Only Id and EmergencyStop are integer columns.
                    b.Property<string>("Hb")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // L1 to L8, R1 to R8 and T1 to T8 form three groups of eight required strings.
                    // Adding or removing one means changing both this model and the snapshot
                    // through a new migration.
                    b.Property<string>("L1")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L2")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L3")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L4")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L5")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L6")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L7")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L8")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MaxDelta")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R1")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R2")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R3")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R4")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R5")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R6")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R7")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R8")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T1")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T2")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T3")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T4")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T5")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T6")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T7")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T8")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("Profiles");
                });

            // Relationships are set up in a second pass, after every entity is declared. Each step
            // must belong to exactly one ExtendedProfile because the foreign key is required.
            // Deleting a profile removes its steps through the cascade, so no separate delete of
            // the steps is needed.
            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfileStep", b =>
                {
                    b.HasOne("IR6500Com.Entities.ExtendedProfile", "ExtendedProfile")
                        .WithMany("Steps")
                        .HasForeignKey("ExtendedProfileId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ExtendedProfile");
                });

            // Steps is the collection side of the same relationship and gives each ExtendedProfile
            // its list of steps.
            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfile", b =>
                {
                    b.Navigation("Steps");
                });
        }


    }
}
#nullable disable

namespace IR6500Com.Migrations
{
    [DbContext(typeof(ProfileStorage))]
    partial class ProfileStorageModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Holds the snapshot of the current model. When a migration is added, EF Core diffs the
        /// entity classes against this snapshot rather than against the database, so a snapshot
        /// that is out of step with the classes yields wrong migrations. Here it matches
        /// BuildTargetModel above, entry for entry.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "9.0.0");

            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfile", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("ExtendedProfiles");
                });

            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfileStep", b =>
                {
                    b.Property<long>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // BedTemperature is also left without IsRequired here, so the next migration
                    // diff does not try to make it not null again.
                    b.Property<string>("BedTemperature")
                        .HasColumnType("TEXT");

                    b.Property<string>("Dwell")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long>("ExtendedProfileId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Ramp")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Temperature")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("WaitForBed")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("ExtendedProfileId");

                    b.ToTable("ExtendedProfilesStep");
                });

            modelBuilder.Entity("IR6500Com.Entities.Profile", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("EmergencyStop")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Hb")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L1")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L2")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L3")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L4")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L5")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L6")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L7")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("L8")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("MaxDelta")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R1")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R2")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R3")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R4")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R5")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R6")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R7")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("R8")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T1")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T2")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T3")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T4")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T5")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T6")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T7")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("T8")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("Profiles");
                });

            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfileStep", b =>
                {
                    // This is the same required, cascading link as in BuildTargetModel. Changing
                    // the delete behaviour in the model shows up as a difference against this
                    // block when the next migration is added.
                    b.HasOne("IR6500Com.Entities.ExtendedProfile", "ExtendedProfile")
                        .WithMany("Steps")
                        .HasForeignKey("ExtendedProfileId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ExtendedProfile");
                });

            modelBuilder.Entity("IR6500Com.Entities.ExtendedProfile", b =>
                {
                    b.Navigation("Steps");
                });
        }
    }
}
