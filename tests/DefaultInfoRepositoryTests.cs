/*
 * Checks through xUnit how DefaultInfoRepository imports a card list file into a freshly migrated
 * database and then looks up descriptions. Each test builds its own TestDatabase and writes a list
 * with WriteCardList. It imports that list with UpdateDefaultCardInfos, then reads back either the
 * stored rows through a new context or single descriptions through GetDefaultCardInfo. The lists
 * consist of pattern lines of hex bytes, tab-indented description lines, blank separator lines and
 * lines starting with '#'.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaroFen.Tortenix.DbProvider.Repositories;
using Xunit;

namespace QuaroFen.Tortenix.DbProvider.Tests
{
    public class DefaultInfoRepositoryTests
    {
        [Fact]
        public async Task ImportStoresEachEntryWithItsDescription()
        {
            using (var database = new TestDatabase())
            {
                // Two entries are separated by blank lines, with a comment line between them, and
                // the first description spans two tab-indented lines; the assertions expect spaces
                // removed from patterns, the tab removed from descriptions and the two lines
                // joined by a newline.
                var fileName = database.WriteCardList("list.txt",
                    "3B 02 14 50", "\tCard one", "\tsecond line", "",
                    "# a comment",
                    "3F 05 .. 11", "\tCard two", "");
                using (var context = database.NewDefaultContext())
                {
                    Assert.Equal(2, await new DefaultInfoRepository(context).UpdateDefaultCardInfos(fileName));
                }
                // A second context reads the rows, so the check sees what reached the database
                // file and not the entities still tracked by the importing context.
                using (var context = database.NewDefaultContext())
                {
                    var rows = context.DefaultCardInfos.OrderBy(a => a.RecordID).ToList();
                    // "3B 02 14 50" is expected as "3B021450", and ".." is kept as written in
                    // "3F05..11".
                    Assert.Equal(new[] { "3B021450", "3F05..11" }, rows.Select(a => a.ATRPattern));
                    Assert.Equal(new[] { "Card one\nsecond line", "Card two" }, rows.Select(a => a.CardDescription));
                }
            }
        }

        [Fact]
        public async Task ImportStoresTheLastEntryWhenTheFileEndsAfterItsDescription()
        {
            using (var database = new TestDatabase())
            using (var context = database.NewDefaultContext())
            {
                var repository = new DefaultInfoRepository(context);
                // No blank line follows the last description, so the entry has to be stored when
                // the input ends; the count of 2 and the lookup of "Card two" show that it was.
                var fileName = database.WriteCardList("list.txt",
                    "3B 02 14 50", "\tCard one", "", "3B 04 41 11 77 81", "\tCard two");
                Assert.Equal(2, await repository.UpdateDefaultCardInfos(fileName));
                Assert.Equal("Card two", await repository.GetDefaultCardInfo("3B0441117781"));
            }
        }

        [Fact]
        public async Task ImportUpdatesAKnownPatternInsteadOfAddingIt()
        {
            using (var database = new TestDatabase())
            {
                using (var context = database.NewDefaultContext())
                {
                    await new DefaultInfoRepository(context).UpdateDefaultCardInfos(
                        database.WriteCardList("old.txt", "3B 02 14 50", "\tOld", "", "3B 11", "\tSame", ""));
                }
                using (var context = database.NewDefaultContext())
                {
                    // Only 3B 02 14 50 changes its description, from Old to New, while 3B 11 keeps
                    // "Same", so the expected count of written rows is 1 and no third row is
                    // added.
                    Assert.Equal(1, await new DefaultInfoRepository(context).UpdateDefaultCardInfos(
                        database.WriteCardList("new.txt", "3B 02 14 50", "\tNew", "", "3B 11", "\tSame", "")));
                }
                using (var context = database.NewDefaultContext())
                {
                    Assert.Equal(new[] { "New", "Same" },
                        context.DefaultCardInfos.OrderBy(a => a.RecordID).Select(a => a.CardDescription));
                }
            }
        }

        [Fact]
        public async Task ImportOfAnUnknownLineThrowsAndSavesNothing()
        {
            using (var database = new TestDatabase())
            using (var context = database.NewDefaultContext())
            {
                // "unknown" is neither a pattern, a description, a comment nor a blank line, and
                // the test expects NotSupportedException with no row saved, not even the valid
                // entry read before it.
                var fileName = database.WriteCardList("list.txt", "3B 02 14 50", "\tCard one", "", "unknown", "");
                var repository = new DefaultInfoRepository(context);
                await Assert.ThrowsAsync<NotSupportedException>(() => repository.UpdateDefaultCardInfos(fileName));
                Assert.Empty(context.DefaultCardInfos);
            }
        }

        [Fact]
        public async Task LookupTriesEachPatternAsARegularExpression()
        {
            using (var database = new TestDatabase())
            using (var context = database.NewDefaultContext())
            {
                var repository = new DefaultInfoRepository(context);
                // The stored pattern keeps ".." as regular expression wildcards, so 3B021450
                // matches "3B02..50".
                await repository.UpdateDefaultCardInfos(
                    database.WriteCardList("list.txt", "3B 02 .. 50", "\tWildcard card", ""));
                Assert.Equal("Wildcard card", await repository.GetDefaultCardInfo("3B021450"));
                // 3F021450 matches no stored pattern, and the lookup is expected to return an
                // empty string, not null.
                Assert.Equal("", await repository.GetDefaultCardInfo("3F021450"));
            }
        }
    }
}
