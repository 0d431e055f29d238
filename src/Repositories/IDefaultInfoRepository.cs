using System.Threading.Tasks;

namespace QuaroFen.Tortenix.DbProvider.Repositories
{
   /// <summary>
   /// Interface defining the default info methods
   /// </summary>
   public interface IDefaultInfoRepository
   {
      /// <summary>
      /// Retrieves the card info from a json file
      /// </summary>
      /// <param name="atrValue">the atr</param>
      /// <returns>the default card info</returns>
      public Task<string> GetDefaultCardInfo(string atrValue);

      /// <summary>
      /// Deletes the default card contents and fills with teh content of the file
      /// </summary>
      /// <param name="fileName">the file containing the json data</param>
      /// <returns>the number of records updated</returns>
      public Task<int> UpdateDefaultCardInfos(string fileName);
   }
}
