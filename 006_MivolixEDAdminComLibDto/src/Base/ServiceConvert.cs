/*
 * Static helpers that convert between DateTime values and the compact UTC text used for dates in
 * the data contracts.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Base
{
    [DataContract]
    public class ServiceConvert
    {
        public static string ConvertDateTimeToUtcStr(DateTime dt)
        {
            // Converts to UTC before formatting, so a Local or Unspecified value is shifted by the
            // machine's offset. The text is a four-digit year, two-digit month and day, a literal
            // T, then 24-hour hours, minutes and seconds, 15 characters in all.
            return dt.ToUniversalTime().ToString("yyyyMMddTHHmmss", DateTimeFormatInfo.InvariantInfo);
        }

        public static DateTime ConvertUtcStrToDateTime(string dt)
        {
            // Needs exactly that 15-character shape, or ParseExact throws. AssumeUniversal reads
            // the text as UTC and returns it converted to local time, so passing the result back
            // through the method above gives the same string.
            return DateTime.ParseExact(dt, "yyyyMMddTHHmmss", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AssumeUniversal);
        }
    }
}
