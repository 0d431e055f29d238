using QuaroFen.Tortenix.DbProvider.Contexts;
using QuaroFen.Tortenix.DbProvider.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.DbProvider.Repositories
{
    public class DefaultInfoRepository : IDefaultInfoRepository
    {
        DefaultInfoContext DbContext { get;}

        public DefaultInfoRepository(DefaultInfoContext dbContext)
        {
            DbContext = dbContext ?? throw new ArgumentNullException(nameof(dbContext));
        }

        /// <summary>
        /// Returns the description of the first match after ordering by pattern descending, or an
        /// empty string when no stored pattern matches the ATR.
        /// </summary>
        public async Task<string> GetDefaultCardInfo(string atrValue)
        {
            return (await GetMatchingCardInfos(atrValue))
                    .Select(x => x.CardDescription).DefaultIfEmpty("")
                    .First();

    }

        Task<List<DefaultCardInfo>> GetMatchingCardInfos(string atrValue)
        {
            // Each stored ATRPattern is used as a regular expression against the given ATR, so a
            // pattern with no anchors also matches ATRs that merely contain it. The Regex cannot
            // be translated to SQL, so the filter is evaluated on the client.
            return DbContext.DefaultCardInfos
                    .AsAsyncEnumerable()
                    .Where(a => new Regex(a.ATRPattern).IsMatch(atrValue))
                    .OrderByDescending(a => a.ATRPattern)
                    .ToListAsync().AsTask();
    }

        /// <summary>
        /// Returns false only when no entry with this exact pattern is tracked or stored, which
        /// tells the caller to add the card. An empty description removes the existing entry rather
        /// than storing an empty string.
        /// </summary>
        bool CardDescriptionUpdated(DefaultCardInfo card)
        {
            // The Local set is checked first so that duplicate patterns within one import batch
            // find the entry added earlier instead of adding a second one.
            var item = DbContext.DefaultCardInfos.Local
                .Where(a => a.ATRPattern == card.ATRPattern)
                .DefaultIfEmpty(null)
                .First();
            if (item == null)
            {
                item = DbContext.DefaultCardInfos
                    .Where(a => a.ATRPattern == card.ATRPattern)
                    .AsEnumerable()
                    .DefaultIfEmpty(null)
                    .First();
            }
            if (item == null)
            {
                return false;
            }
            if (item.CardDescription != card.CardDescription)
            {
                // Set state to modified only if the card description is not empty.
                // otherwise remove it in order ot have a default card description when
                // querying for it.
                if (card.CardDescription.Length != 0)
                {
                    item.CardDescription = card.CardDescription;
                }
                else
                {
                    DbContext.DefaultCardInfos.Remove(item);
                }
            }
            return true;
        }

        /// <summary>
        /// All changes are staged first and written in one SaveChangesAsync call; the result is the
        /// number of rows affected.
        /// </summary>
        internal Task<int> UpdateDefaultCardInfos(List<DefaultCardInfo> cardDescriptions)
        {
            // first update the in memory cache. We need this in order to consider
            // items with empty description
            foreach (var card in cardDescriptions)
            {
                if (!CardDescriptionUpdated(card))
                {
                    DbContext.DefaultCardInfos.Add(card);
                }
            }
            return DbContext.SaveChangesAsync();
        }

        /// <summary>
        ///  Parse the default CardInfo file and update fthe user card data base 
        ///  accordingly. If an atr is found in the user db the card description will get updated. Otherwise
        ///  new atr will get inserted.
        /// </summary>
        /// <param name="fileName">File to parse</param>
        /// <returns>Error or Success</returns>
        public async Task<int> UpdateDefaultCardInfos(string fileName)
        {
            // A line the parser does not recognise throws NotSupportedException, and then nothing
            // is saved.
            var parser = new Helpers.SmartCardFileParser(fileName);
            var cardDescriptions = await parser.ParseFilAsync();
            return await UpdateDefaultCardInfos(cardDescriptions);
        }
    }



}
