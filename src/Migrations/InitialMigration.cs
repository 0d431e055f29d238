/*
 * Creates and drops the DefaultCardInfos table for DefaultInfoContext. Up builds the table, and
 * Down reverses it by dropping the table with all its rows. BuildTargetModel records the model as
 * it stands after Up, and it must agree with the snapshot for later migrations to be diffed
 * correctly.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.Internal;
using QuaroFen.Tortenix.DbProvider.Contexts;

namespace QuaroFen.Tortenix.DbProvider.Migrations
{
    /// <summary>
    /// The Migration id orders this migration among those of DefaultInfoContext, and it is the
    /// value recorded once the migration has been applied.
    /// </summary>
    [DbContext(typeof(DefaultInfoContext))]
    [Migration("20180803064204_InitialMigration")]
    public class InitialMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // RecordID is an autoincrementing SQLite integer, so inserts leave its value to the
            // database; the other two columns reject NULL but accept empty strings.
            migrationBuilder.CreateTable(
                name: "DefaultCardInfos",
                columns: table => new
                {
                    RecordID = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ATRPattern = table.Column<string>(nullable: false),
                    CardDescription = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DefaultCardInfos", x => x.RecordID);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards every stored card description.
            migrationBuilder.DropTable(
                name: "DefaultCardInfos");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Hid.Tortenix.DbProvider.Models.DefaultCardInfo", b =>
                {
                    b.Property<int>("RecordID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ATRPattern")
                        .IsRequired();

                    b.Property<string>("CardDescription")
                        .IsRequired();

                    b.HasKey("RecordID");

                    b.ToTable("DefaultCardInfos");
                });
#pragma warning restore 612, 618
        }
    }
}
