using QuaroFen.Tortenix.DbProvider.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.DbProvider.Repositories.Helpers
{
    /// <summary>
    /// Each entry is one ATR line beginning with "3B" or "3F", followed by tab-indented description
    /// lines. An entry ends at a blank line, at a line starting with "#" or at the end of the file.
    /// </summary>
    public class SmartCardFileParser
    {
        string FileName { get; }
        public SmartCardFileParser(string fileName)
        {

            FileName = fileName;
        }

        /// <summary>
        ///     Parse a smart card file as exported from www.smartcardfocus.com
        /// </summary>
        /// <returns> List of Card descriptions</returns>
        public Task<List<DefaultCardInfo>> ParseFilAsync()
        {
            // Runs the blocking file read on the thread pool. File errors and format errors
            // surface when the task is awaited.
            return Task.Run(() =>
            {
                var cardList = new List<DefaultCardInfo>();
                using (StreamReader sr = File.OpenText(FileName))
                {
                    string s = string.Empty;
                    string atrPattern = string.Empty;
                    string cardDescription = string.Empty;
                    // The end of the file (a null line) stores a pending entry like a terminator.
                    while (s != null)
                    {
                        s = sr.ReadLine();
                        // Check wether new line
                        if (s == null || s.StartsWith('#') || s == string.Empty)
                        {
                            // New line detected store entry if any
                            if (atrPattern != string.Empty && cardDescription != string.Empty)
                            {
                                cardList.Add(new DefaultCardInfo
                                {
                                    ATRPattern = atrPattern,
                                    CardDescription = cardDescription.TrimEnd('\t')
                                });
                                atrPattern = string.Empty;
                                cardDescription = string.Empty;
                            }
                        }
                        else
                        {
                            // A second ATR line before a terminator replaces the pending pattern,
                            // and any description already collected is attached to the new
                            // pattern.
                            if (s.StartsWith("3B") || s.StartsWith("3F"))
                            {
                                //extract ATR pattern 
                                atrPattern = s.Replace(" ", "");
                            }
                            else if (s.StartsWith('\t'))
                            {
                                // Several description lines are joined with "\n"; for example
                                // "\tA" then "\tB" gives "A\nB".
                                string nextLine = cardDescription == string.Empty ? s.TrimStart('\t') : "\n" + s.TrimStart('\t');
                                cardDescription += nextLine;
                            }
                            else
                            {
                                throw new NotSupportedException("Unknown file line pattern: " + s);
                            }
                        }
                    }
                }
                return cardList;
            });
        }
    }
}
