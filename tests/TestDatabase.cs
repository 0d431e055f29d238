/*
 * Gives each test its own SQLite file in a new temporary folder and migrates both contexts on it
 * in the constructor. It then hands out fresh contexts on that same file, so a test can write
 * through one context and read through another. Card list files go into the same folder, and
 * Dispose deletes the folder along with the database and the lists.
 */
using System;
using System.IO;
using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Contexts;

namespace QuaroFen.Tortenix.DbProvider.Tests
{
    /// <summary>
    /// A new SQLite file with both contexts migrated, as a caller sets it up
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public TestDatabase()
        {
            using (var defaultContext = NewDefaultContext())
            using (var userContext = NewUserContext())
            {
                defaultContext.Database.Migrate();
                userContext.Database.Migrate();
            }
        }

        /// <summary>
        /// Pooling=False keeps closed connections out of a pool, so no open connection still holds
        /// cards.db when Dispose deletes the folder.
        /// </summary>
        string ConnectionString => "Data Source=" + Path.Combine(folder, "cards.db") + ";Pooling=False";

        public DefaultInfoContext NewDefaultContext()
        {
            return new DefaultInfoContext(new DbContextOptionsBuilder<DefaultInfoContext>()
                .UseSqlite(ConnectionString).Options);
        }

        public UserInfoContext NewUserContext()
        {
            return new UserInfoContext(new DbContextOptionsBuilder<UserInfoContext>()
                .UseSqlite(ConnectionString).Options);
        }

        /// <summary>
        /// Writes a card list file beside the database and returns its name
        /// </summary>
        public string WriteCardList(string name, params string[] lines)
        {
            var fileName = Path.Combine(folder, name);
            File.WriteAllLines(fileName, lines);
            return fileName;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }
}
