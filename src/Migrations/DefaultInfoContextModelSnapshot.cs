/*
 * Records the model that EF Core last migrated for DefaultInfoContext, which the tooling compares
 * with the current model when it generates the next migration. It describes one table keyed by a
 * generated integer, with two required text columns.
 */
using QuaroFen.Tortenix.DbProvider.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.Internal;

namespace QuaroFen.Tortenix.DbProvider.Migrations
{
    [DbContext(typeof(DefaultInfoContext))]
    class DefaultInfoContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.1-rtm-30846");

            modelBuilder.Entity("Hid.Tortenix.DbProvider.Models.DefaultCardInfo", b =>
                {
                    b.Property<int>("RecordID")
                        .ValueGeneratedOnAdd();

                    // Both text properties are required, matching the non-null columns that
                    // InitialMigration creates.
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
