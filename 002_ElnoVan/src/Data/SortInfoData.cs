using System.Collections.Generic;
using Microsoft.VisualBasic;
using ElnoVan.Common;
using ElnoVan.Properties;

namespace ElnoVan.Data
{
    /// <summary> Sort key and direction for Primary/Secondary rows </summary>
    public class SortInfoData
    {
        /// <summary> Sort key and direction for Primary/Secondary rows constructor </summary>
        public SortInfoData()
        {
        }

        /// <summary> Sort key and direction for Primary/Secondary rows constructor </summary>
        /// <param name="key">sort key</param>
        /// <param name="ascending">sort direction</param>
        public SortInfoData(string key, string ascending)
        {
            // A null or empty key becomes "Index103", the same key that GetReportFormat sends as
            // an empty sort key.
            if (Argument.IsNullOrEmpty(key))
            {
                this.Key = @"Index103";
            }
            else
            {
                this.Key = key;
            }
            // ascending must not be null, or Equals throws. The match is case-insensitive, so
            // "asc" counts as ascending. Anything else, including "DESC" and "", means descending.
            if (ascending.Equals(@"ASC", System.StringComparison.OrdinalIgnoreCase))
            {
                this.Ascending = true;
            }
            else
            {
                this.Ascending = false;
            }
        }

        /// <summary> sort key property </summary>
        public string Key { get; set; }

        /// <summary> sort direction property </summary>
        public bool Ascending { get; set; }

        /// <summary> all Sort key values </summary>
        public static List<string> SortAllKeys { get { return _SortAllKeys; }
        }
        /// <summary>
        /// These are the service-side key strings. "Index103" appears here because both mappings
        /// pass it through unchanged.
        /// </summary>
        static readonly List<string> _SortAllKeys = new List<string>
        {
            @"DES",
            @"IP",
            @"MAC",
            @"Index103"
        };

        /// <summary>
        /// Change sort key UI text to string
        /// </summary>
        /// <param name="text">ui text data</param>
        /// <returns>UI key string</returns>
        public static string GetSortKeyUiTextToUiKey(string text)
        {
            // Text is compared with the resource strings of the current culture, so text from
            // another language does not match. Unknown text returns "".
            string ret = string.Empty;
            if (text == Properties.Resources.Index746)
            {
                ret = @"Index746";
            }
            else if (text == Properties.Resources.Index743)
            {
                ret = @"Index743";
            }
            else if (text == Properties.Resources.Index744)
            {
                ret = @"Index744";
            }
            else if (text == Properties.Resources.Index103)
            {
                ret = @"Index103";
            }

            return ret;
        }

        /// <summary>
        /// Change sort key UI string to service string
        /// </summary>
        /// <param name="inkey">Sort UI key string</param>
        /// <returns>service key string</returns>
        public static string GetSortKeyUiToService(string inkey)
        {
            // This is the inverse of GetSortKeyServiceToUi for the four known keys. Unknown keys
            // return "".
            string ret = string.Empty;
            if (inkey == @"Index746")
            {
                ret = @"DES";
            }
            else if (inkey == @"Index743")
            {
                ret = @"IP";
            }
            else if (inkey == @"Index744")
            {
                ret = @"MAC";
            }
            else if (inkey == @"Index103")
            {
                ret = @"Index103";
            }

            return ret;
        }

        /// <summary>
        /// Change sort key service string to UI string
        /// </summary>
        /// <param name="inkey">service key string</param>
        /// <returns>Sort UI key string</returns>
        public static string GetSortKeyServiceToUi(string inkey)
        {
            // Unknown service keys return "", not "Index103".
            string ret = string.Empty;
            if (inkey == @"DES")
            {
                ret = @"Index746";
            }
            else if (inkey == @"IP")
            {
                ret = @"Index743";
            }
            else if (inkey == @"MAC")
            {
                ret = @"Index744";
            }
            else if (inkey == @"Index103")
            {
                ret = @"Index103";
            }

            return ret;
        }

        /// <summary>
        /// Get ascending format string for service
        /// </summary>
        /// <returns>"ASC" or "DESC"</returns>
        public string GetSortAscendingString()
        {
            // Produces the two strings that the constructor parses back: "ASC" for true, "DESC"
            // for false.
            if (this.Ascending)
            {
                return @"ASC";
            }

            return @"DESC";
        }
    }
}
