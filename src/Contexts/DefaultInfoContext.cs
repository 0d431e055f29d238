/*
 * Exposes the DefaultCardInfos table through Entity Framework Core; the provider and connection
 * come from options supplied by the caller.
 */
using Microsoft.EntityFrameworkCore;
using QuaroFen.Tortenix.DbProvider.Models;

namespace QuaroFen.Tortenix.DbProvider.Contexts
{
    public class DefaultInfoContext : DbContext
    {
        public DefaultInfoContext(DbContextOptions<DefaultInfoContext> dbContextOptions) 
            : base(dbContextOptions)
        {

        }

        public DbSet<DefaultCardInfo> DefaultCardInfos { get; set; }

    }
}
