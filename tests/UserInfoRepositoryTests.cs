/*
 * Checks through xUnit how UserInfoRepository keeps one user description per card pattern. The
 * first test sets, changes and then empties the description of one pattern, using a new context
 * for every write and read so the results come from the database, and it expects the empty
 * description to remove the row. The second test writes two patterns and expects
 * GetAllUserCardInfos to return them as a dictionary keyed by pattern.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaroFen.Tortenix.DbProvider.Repositories;
using Xunit;

namespace QuaroFen.Tortenix.DbProvider.Tests
{
    public class UserInfoRepositoryTests
    {
        [Fact]
        public async Task DescriptionIsSetChangedAndClearedByAnEmptyOne()
        {
            using (var database = new TestDatabase())
            {
                foreach (var description in new[] { "mine", "changed", "" })
                {
                    using (var context = database.NewUserContext())
                    {
                        // Every write, including the one with an empty description, is expected to
                        // report one row written.
                        Assert.Equal(1, await new UserInfoRepository(context).UpdateUserCardInfo("3B021450", description));
                    }
                    using (var context = database.NewUserContext())
                    {
                        Assert.Equal(description, await new UserInfoRepository(context).GetUserCardInfo("3B021450"));
                    }
                }
                using (var context = database.NewUserContext())
                {
                    Assert.Empty(context.UserCardInfos);
                }
            }
        }

        [Fact]
        public async Task AllDescriptionsAreListedByPattern()
        {
            using (var database = new TestDatabase())
            using (var context = database.NewUserContext())
            {
                var repository = new UserInfoRepository(context);
                await repository.UpdateUserCardInfo("3B021450", "one");
                await repository.UpdateUserCardInfo("3F0511", "two");
                var all = await repository.GetAllUserCardInfos();
                Assert.Equal(new Dictionary<string, string> { ["3B021450"] = "one", ["3F0511"] = "two" }, all);
            }
        }
    }
}
