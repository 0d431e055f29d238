/*
 * Reads and writes user-specific card descriptions through UserInfoContext. Lookups load every row
 * and treat each stored ATRPattern as a regular expression tested against the given ATR. Updates
 * match rows by exact pattern text, first among the entities the context already tracks and then
 * in the database. An update saves all pending changes of the shared context at once.
 */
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
    public class UserInfoRepository : IUserInfoRepository
    {
        UserInfoContext DbContext { get; }

        public UserInfoRepository(UserInfoContext dbContext)
        {
            DbContext = dbContext ?? throw new ArgumentNullException(nameof(dbContext));
        }

        public async Task<string> GetUserCardInfo(string atrValue)
        {
            // Returns the first description after the matches are ordered by pattern text in
            // descending order, or an empty string when nothing matches.
            return (await GetMatchingCardInfos(atrValue))
                        .Select(x => x.CardDescription).DefaultIfEmpty("")
                        .First();
}

        Task<List<UserCardInfo>> GetMatchingCardInfos(string atrValue)
        {

            // Filtering runs in memory after AsAsyncEnumerable, so every row is loaded and each
            // pattern is compiled on each call. IsMatch is unanchored, so a pattern that matches
            // any part of the ATR counts, and an invalid stored pattern throws.
            return DbContext.UserCardInfos
                    .AsAsyncEnumerable()
                    .Where(a => new Regex(a.ATRPattern).IsMatch(atrValue))
                    .OrderByDescending(a => a.ATRPattern)
                    .ToListAsync().AsTask();
}

        /// <summary>
        /// update the UserInfoCard
        /// </summary>
        /// <param name="atrValue">ATR Value of card</param>
        /// <param name="userDescription">User description/param>
        /// <returns>Error or success</returns>
        public Task<int> UpdateUserCardInfo(string atrValue, string userDescription)
        {
            // When no row holds this exact pattern, a new one is added, even if the description is
            // empty.
            if (!UserDescriptionUpdated(atrValue, userDescription))
            {
                var card = new UserCardInfo
                {
                    ATRPattern = atrValue,
                    CardDescription = userDescription
                };
                DbContext.UserCardInfos.Add(card);
            }
            return DbContext.SaveChangesAsync();
        }

        bool UserDescriptionUpdated(string atrValue, string userDescription)
        {
            // Local is checked first so that an entity added but not yet saved by an earlier call
            // is found rather than added a second time.
            var item = DbContext.UserCardInfos.Local
                .Where(a => a.ATRPattern == atrValue)
                .DefaultIfEmpty(null)
                .First();
            if(item == null)
            {
                item = DbContext.UserCardInfos
                    .Where(a => a.ATRPattern == atrValue)
                    .AsEnumerable()
                    .DefaultIfEmpty(null)
                    .First();
            }
            if( item == null)
            {
                return false;
            }
            if(item.CardDescription != userDescription)
            {
                // Set state to modified only if the user description is not empty.
                // otherwise remove it in order ot have a default card description when
                // querying for it.
                if (userDescription.Length != 0)
                {
                    item.CardDescription = userDescription;
                }
                else
                {
                    DbContext.UserCardInfos.Remove(item);
                }

            }
            // True means a row existed, whether it was changed, removed or left as it was.
            return true;
        }


        /// <summary>
        /// Get all user card infos
        /// </summary>
        /// <returns> Card descriptions by ATR pattern </returns>
        public async Task<Helpers.CardDescriptionDictionary> GetAllUserCardInfos()
        {
            var cardMap = new Helpers.CardDescriptionDictionary();
            var items = await DbContext.UserCardInfos.ToListAsync();
            foreach (var item in items)
            {
                // Dictionary Add throws if two rows share an ATRPattern.
                cardMap.Add(item.ATRPattern, item.CardDescription);
            }
            return cardMap;
        }
    }
}
