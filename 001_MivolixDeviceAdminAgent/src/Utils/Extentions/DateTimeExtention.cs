/*
 * Date helpers that trim time parts and compute the next due date of a recurring schedule. Each
 * Calculate method counts the whole periods elapsed since the start date and returns the first
 * step strictly after now, or the start itself while now is still before it.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    public static class DateTimeExtention
    {
        public static DateTime TruncateTimeSpan(this DateTime self, TimeSpan span)
        {
            var result = self.TruncateMilliseconds();

            // Tests the span's Seconds and Minutes components, not its totals: a 5-minute span
            // drops only the seconds (10:17:42.5 becomes 10:17:00), while a 1-hour span also drops
            // the minutes (10:00:00).
            if (span.Seconds <= 0)
            {
                result = result.AddSeconds(-1 * self.Second);
                if (span.Minutes <= 0)
                {
                    result = result.AddMinutes(-1 * self.Minute);
                }
            }

            return result;
        }

        public static DateTime TruncateMilliseconds(this DateTime self)
        {
            return self.AddMilliseconds(-1 * self.Millisecond);
        }

        public static double SubtractMonths(this DateTime start, DateTime end)
        {
            // Counts calendar months only and ignores days: March minus January of the same year
            // is 2.
            return ((start.Year * 12) + start.Month) - ((end.Year * 12) + end.Month);
        }

        public static DateTime CalculateNextDateByDays(this DateTime self, DateTime now, int days)
        {
            if (now < self)
            {
                return self;
            }

            // With days 7 and now 10.5 days after the start, floor(1.5)+1 gives 2 steps, so the
            // result is the start plus 14 days; landing exactly on a step still moves one step on.
            double days_diff = (Math.Floor(now.Subtract(self).TotalDays / days) + 1) * days;
            return self.AddDays(days_diff);
        }

        public static DateTime CalculateNextDateByMonths(this DateTime self, DateTime now, int months)
        {
            if (now < self)
            {
                return self;
            }

            double months_diff = DateTimeExtention.SubtractMonths(now, self);
            // Drops the current month from the count while now hasn't reached the start's day and
            // time of day in it, so only full months are counted.
            if ((now.Day < self.Day) ||
                (now.Day == self.Day && now.TimeOfDay < self.TimeOfDay))
            {
                months_diff -= 1;
            }

            double next = (Math.Floor(months_diff / months) + 1) * months;
            var nextDate = self.AddMonths((int)next);

            // Calc new month...
            if (nextDate <= now)
            {
                // When AddMonths clamps a late day such as the 31st onto a shorter month, the
                // result can fall on or before now; this moves it one month further, not one whole
                // period.
                nextDate = self.AddMonths((int)next + 1);
            }

            return nextDate;
        }

        public static DateTime CalculateNextDateByQuarter(this DateTime self, DateTime now, int months)
        {
            if (now < self)
            {
                return self;
            }

            double months_diff = DateTimeExtention.SubtractMonths(now, self);
            // AddMonths clamps the day to the month's length (the 31st falls on June 30), so
            // the due day of now's month is clamped the same way.
            int dueDay = Math.Min(self.Day, DateTime.DaysInMonth(now.Year, now.Month));
            if ((now.Day < dueDay) ||
                (now.Day == dueDay && now.TimeOfDay < self.TimeOfDay))
            {
                months_diff -= 1;
            }

            months_diff /= months;
            double next = (Math.Floor(months_diff) + 1) * months;

            var nextDate = self.AddMonths((int)next);

            // Calc new month...
            if (nextDate <= now)
            {
                nextDate = self.AddMonths((int)next + 1);
            }

            return nextDate;
        }
    }
}
