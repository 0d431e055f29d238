/*
 * Checks that building a TestDatabase, which migrates both contexts, leaves no pending migrations
 * for either of them, and that both card tables exist and start empty, since counting their rows
 * succeeds and gives zero.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace QuaroFen.Tortenix.DbProvider.Tests
{
    public class MigrationTests
    {
        [Fact]
        public void MigrateCreatesBothTablesAndLeavesNothingPending()
        {
            using (var database = new TestDatabase())
            using (var defaultContext = database.NewDefaultContext())
            using (var userContext = database.NewUserContext())
            {
                Assert.Empty(defaultContext.Database.GetPendingMigrations());
                Assert.Empty(userContext.Database.GetPendingMigrations());
                Assert.Equal(0, defaultContext.DefaultCardInfos.Count());
                Assert.Equal(0, userContext.UserCardInfos.Count());
            }
        }
    }
}
