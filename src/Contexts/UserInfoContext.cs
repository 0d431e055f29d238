using QuaroFen.Tortenix.DbProvider.Models;
using Microsoft.EntityFrameworkCore;

namespace QuaroFen.Tortenix.DbProvider.Contexts
{
   /// <summary>
   /// A class defining the access to the Card Info DB
   /// </summary>
   public class UserInfoContext : DbContext, IMigratable
   {
      /// <summary>
      /// Constructor settings user context data
      /// </summary>
      /// <param name="dbContextOptions">db context options</param>
      public UserInfoContext(DbContextOptions<UserInfoContext> dbContextOptions) : base(dbContextOptions)
      {
      }

      /// <summary>
      /// UserCardInfo data set table
      /// </summary>
      public DbSet<UserCardInfo> UserCardInfos { get; set; }
   }
}
