/*
 * Turns text typed into the time spin box into a TimeSpan of hours and minutes, and turns the
 * value back into "hh:mm". Hours are capped at 23 and minutes at 59, and seconds are ignored.
 * Apart from an empty text or a "1::" text, the parsed result is at least one minute long.
 */
using System;

namespace ElnoVan.ViewModel.Option
{
    internal class OptionTimeSpanUpDown : ElnoVan.Common.TimeSpanUpDown
    {
        protected override TimeSpan? ConvertTextToValue(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;

            int hourIndex = text.IndexOf(":");
            int minuteIndex = text.IndexOf(":", hourIndex + 1);

            // Text without a colon is not parsed; for example "5" becomes 00:01.
            if (hourIndex < 0) return new TimeSpan(0, 0, 1, 0);

            int hour;
            int minute;

            // A leading colon means minutes only: ":75" gives 00:59, and ":0" or ":x" gives 00:01.
            if (hourIndex == 0)
            {
                // For example ":1"
                if (!int.TryParse(text.Substring(hourIndex + 1, text.Length - (hourIndex + 1)), out minute))
                    minute = 0;

                // 00:00 ~ 00:59
                if (minute > 59)
                {
                    minute = 59;
                }
                else if (minute < 1)
                {
                    minute = 1;
                }
                return new TimeSpan(0, 0, minute, 0);
            }

            // One colon means hours and minutes: "25:3" gives 23:03, "0:0" gives 00:01, and "1:99"
            // gives 01:59.
            if (minuteIndex < 0)
            {
                // For example "1:5"
                // hh:mm
                if (!int.TryParse(text.Substring(0, hourIndex), out hour))
                    hour = 0;
                if (!int.TryParse(text.Substring(hourIndex + 1, text.Length - (hourIndex + 1)), out minute))
                    minute = 0;

                // 00:00 ~ 23:59
                if (hour > 23)
                {
                    hour = 23;
                }
                if (minute > 59)
                {
                    minute = 59;
                }
                else if (hour == 0 && minute < 1)
                {
                    minute = 1;
                }
                return new TimeSpan(0, hour, minute, 0);
            }

            // Two adjacent colons give zero; ConvertValueToText then shows it as 00:01.
            if (minuteIndex == hourIndex + 1)
            {
                // For example "1::"
                return new TimeSpan(0, 0, 0, 0);
            }

            // With two colons only the parts before the second colon are used, so "12:30:45" gives
            // 12:30.
            if (!int.TryParse(text.Substring(0, hourIndex), out hour))
                hour = 0;
            if (!int.TryParse(text.Substring(hourIndex + 1, minuteIndex - (hourIndex + 1)), out minute))
                minute = 0;


            // hh:mm (not use "ss")
            // 00:00 ~ 23:59
            if (hour > 23)
            {
                hour = 23;
            }
            if (minute > 59)
            {
                minute = 59;
            }
            else if (hour == 0 && minute < 1)
            {
                minute = 1;
            }
            return new TimeSpan(0, hour, minute, 0);
        }

        protected override string ConvertValueToText()
        {
            var v = Value;
            if (!v.HasValue) return string.Empty;

            // A zero value is replaced by one minute in Value itself, so the control never shows
            // or keeps 00:00.
            if (v == new TimeSpan(0, 0, 0)) Value = new TimeSpan(0, 1, 0);

            v = Value;
            var value = (TimeSpan)v;

            // TimeSpan.ToString Format
            return value.ToString(@"hh\:mm");
        }
    }
}
