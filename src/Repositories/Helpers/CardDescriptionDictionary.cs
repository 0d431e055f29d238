using System.Collections.Generic;

namespace QuaroFen.Tortenix.DbProvider.Repositories.Helpers
{
    /// <summary>
    /// Maps ATR pattern to description. Add throws on a duplicate key, and the getter throws
    /// KeyNotFoundException for a missing key.
    /// </summary>
    public class CardDescriptionDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Add a new ATR card to the dictionary
        /// </summary>
        /// <param name="atr">ATR pattern</param>
        /// <param name="description"> CardDescription</param>
        public new void Add(string atr, string description)
        {
            base.Add(atr, description);
        }
        /// <summary>
        /// Hides the base indexer with the same behaviour; a call made through a Dictionary
        /// reference bypasses this member.
        /// </summary>
        public new string this[string atr]
        {
            get
            {
                return base[atr];
            }

            set
            {
                base[atr] = value;
            }
        }
    };
}
