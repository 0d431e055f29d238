/*
 * Holds the model that EF Core last migrated for UserInfoContext. The tooling compares it with the
 * current model when adding a migration, so it must stay in step with the target model of
 * InitialMigration.
 */
using QuaroFen.Tortenix.DbProvider.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.Internal;

namespace QuaroFen.Tortenix.DbProvider.Migrations.UserInfo
{
    [DbContext(typeof(UserInfoContext))]
    class UserInfoContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Hid.Tortenix.DbProvider.Models.UserCardInfo", b =>
                {
                    // The database generates this value on insert.
                    b.Property<int>("RecordID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ATRPattern")
                        .IsRequired();

                    b.Property<string>("CardDescription")
                        .IsRequired();

                    // RecordID is the only key; ATRPattern is neither keyed nor unique.
                    b.HasKey("RecordID");

                    b.ToTable("UserCardInfos");
                });
#pragma warning restore 612, 618
        }
    }
}
