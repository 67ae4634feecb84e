using System;

namespace ElnoVan.Common
{
    /// <summary>
    /// Date Helper
    /// </summary>
    public static class DateHelper
    {
        /// <summary>
        /// Schedule Check
        /// </summary>
        /// <param name="dayofweek">Scheduled day of the week</param>
        /// <param name="time">Scheduled time</param>
        /// <returns></returns>
        public static bool ScheduleCheck(bool[] dayofweek, DateTime time)
        {
            DateTime current = DateTime.Now;
            // Only the hour and minute of time are used; its date, seconds and Kind are ignored.
            // Today's date comes from local time.
            DateTime date = new DateTime(current.Year, current.Month, current.Day, time.Hour, time.Minute, 0);

            // Matches only during the scheduled minute, so callers must check at least once a
            // minute or the slot is missed.
            if (current.Hour != date.Hour || current.Minute != date.Minute)
            {
                return false;
            }

            // Indexed by DayOfWeek with Sunday = 0, so dayofweek needs 7 entries.
            return dayofweek[(int)date.DayOfWeek];
        }

        /// <summary>
        /// Checks if passed the specified time
        /// </summary>
        /// <param name="specifiedTime">Specified time</param>
        /// <returns>bool value</returns>
        public static bool IsPastSpecifiedTime(DateTime specifiedTime)
        {
            DateTime currentTime;

            //Change whether it is the standard time by the specified time
            if (specifiedTime.Kind == DateTimeKind.Utc)
            {
                // A UTC target is compared against UTC now. Local and Unspecified targets use
                // local now.
                currentTime = DateHelper.TruncMillseconds(System.DateTime.UtcNow);
            }
            else
            {
                currentTime = DateHelper.TruncMillseconds(System.DateTime.Now);
            }

            // It makes it a comparison in the specified time format conformity
            return specifiedTime.TimeOfDay < currentTime.TimeOfDay;
        }

        /// <summary>
        /// A date
        /// Millisecond is cut off. 
        /// At the same time KIND kind that changes everything after the point to be missing happens
        /// </summary>
        /// <param name="srcTime">date</param>
        /// <returns>Processed date</returns>
        public static DateTime TruncMillseconds(DateTime srcTime)
        {
            // One second is 10,000,000 ticks, and integer division drops the fraction. For
            // example, 12:00:05.750 becomes 12:00:05.000. Kind is kept.
            return new DateTime(srcTime.Ticks / 10000000 * 10000000, srcTime.Kind);
        }
    }
}
