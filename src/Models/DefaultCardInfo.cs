using System.ComponentModel.DataAnnotations;

namespace QuaroFen.Tortenix.DbProvider.Models
{
    /// <summary>
    /// Description of a smart card. 
    /// </summary>
    public class DefaultCardInfo
    {
        /// <summary>
        /// RecrodID is the Key and gets set through the database
        /// </summary>
        [Key]
        public int RecordID { get; set; }

        /// <summary>
        /// The ATR (Answer to Reset) of a smart card 
        /// </summary>
        [Required]
        public string ATRPattern { get; set; }

        /// <summary>
        /// A card description for the above ATR pattern
        /// </summary>
        [Required]
        public string CardDescription { get; set; }

    }

}
