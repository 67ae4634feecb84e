/*
 * Walks a culture's Parent chain up to its neutral culture, for example from a region-specific
 * Chinese culture up to Simplified Chinese.
 */
using System.Globalization;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    /// <summary>culture info extension class.</summary>
    public static class CultureInfoExtention
    {
        /// <summary>
        /// Gets neutral culture.
        /// </summary>
        /// <param name="self">CultureInfo</param>
        /// <returns>neutral culture</returns>
        public static CultureInfo GetNeutralCulture(this CultureInfo self)
        {
            CultureInfo culture = self;

            // 中华人民共和国 -> 中文(简体)
            while (culture.IsNeutralCulture == false)
            {
                // The invariant culture is its own parent, so a chain with no neutral step stops
                // there and returns the invariant culture instead of looping forever.
                if (culture.Parent == null || culture.Parent.Equals(culture))
                {
                    break;
                }
                
                culture = culture.Parent;
            }
            
            return culture;
        }
    }
}
