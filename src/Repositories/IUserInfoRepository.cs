using System.Threading.Tasks;
using QuaroFen.Tortenix.DbProvider.Repositories.Helpers;

namespace QuaroFen.Tortenix.DbProvider.Repositories
{
   /// <summary>
   /// IUserInfoRepository interface defining the implementation for card info management
   /// </summary>
   public interface IUserInfoRepository
   {
      /// <summary>
      /// Retrieves user card info
      /// </summary>
      /// <param name="atrValue">the card atr</param>
      /// <returns>the user card info</returns>
      public Task<string> GetUserCardInfo(string atrValue);

      /// <summary>
      /// Updates the user card info
      /// </summary>
      /// <param name="atrValue">the card atr</param>
      /// <param name="userDescription">the user description</param>
      /// <returns>the number of updates</returns>
      public Task<int> UpdateUserCardInfo(string atrValue, string userDescription);

      /// <summary>
      /// Gets all the user card info records
      /// </summary>
      /// <returns>the user card info as a CardDescriptionDictionary</returns>
      public Task<CardDescriptionDictionary> GetAllUserCardInfos();
   }
}
