namespace QuaroFen.Tortenix.DbProvider.Contexts
{
   /// <summary>
   /// Marks a context whose database is created and updated through its migrations
   /// </summary>
   public interface IMigratable
   {
   }
}
