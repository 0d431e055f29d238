/*
 * Creates and drops the UserCardInfos table for UserInfoContext, laid out like DefaultCardInfos
 * but kept as its own table so that user entries are stored apart. Up builds it, Down drops it
 * with its rows, and BuildTargetModel records the resulting model for the tooling.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.Internal;
using QuaroFen.Tortenix.DbProvider.Contexts;

namespace QuaroFen.Tortenix.DbProvider.Migrations.UserInfo
{
    /// <summary>
    /// This migration belongs to UserInfoContext, so it runs only when that context is migrated,
    /// separately from the DefaultInfoContext history.
    /// </summary>
    [DbContext(typeof(UserInfoContext))]
    [Migration("20180803064230_InitialMigration")]
    public class InitialMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // RecordID autoincrements in SQLite, and no unique index is placed on ATRPattern, so
            // several rows may hold the same pattern.
            migrationBuilder.CreateTable(
                name: "UserCardInfos",
                columns: table => new
                {
                    RecordID = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ATRPattern = table.Column<string>(nullable: false),
                    CardDescription = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserCardInfos", x => x.RecordID);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes every stored user description.
            migrationBuilder.DropTable(
                name: "UserCardInfos");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Hid.Tortenix.DbProvider.Models.UserCardInfo", b =>
                {
                    b.Property<int>("RecordID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ATRPattern")
                        .IsRequired();

                    b.Property<string>("CardDescription")
                        .IsRequired();

                    b.HasKey("RecordID");

                    b.ToTable("UserCardInfos");
                });
        }
    }
}
