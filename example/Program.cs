using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Contexts;
using QuaroFen.Tortenix.DbProvider.Repositories;

namespace QuaroFen.Tortenix.DbProvider.Example
{
    /// <summary>
    /// Imports a card list into a SQLite database and looks up the descriptions of one card
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Usage: database-file card-list-file atr [user-description]
        /// </summary>
        /// <param name="args">the database file, the card list file, the atr and the optional user description</param>
        public static async Task Main(string[] args)
        {
            var connectionString = "Data Source=" + args[0];
            using (var defaultContext = new DefaultInfoContext(new DbContextOptionsBuilder<DefaultInfoContext>()
                .UseSqlite(connectionString).Options))
            using (var userContext = new UserInfoContext(new DbContextOptionsBuilder<UserInfoContext>()
                .UseSqlite(connectionString).Options))
            {
                defaultContext.Database.Migrate();
                userContext.Database.Migrate();

                var defaultRepository = new DefaultInfoRepository(defaultContext);
                Console.WriteLine("Rows written: " + await defaultRepository.UpdateDefaultCardInfos(args[1]));
                Console.WriteLine("Default description: " + await defaultRepository.GetDefaultCardInfo(args[2]));

                var userRepository = new UserInfoRepository(userContext);
                if (args.Length > 3)
                {
                    await userRepository.UpdateUserCardInfo(args[2], args[3]);
                }
                Console.WriteLine("User description: " + await userRepository.GetUserCardInfo(args[2]));
                foreach (var card in await userRepository.GetAllUserCardInfos())
                {
                    Console.WriteLine(card.Key + ": " + card.Value);
                }
            }
        }
    }
}
