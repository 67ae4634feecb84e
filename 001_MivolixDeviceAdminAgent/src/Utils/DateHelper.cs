/*
 * Compares times at minute precision for schedule checks, and provides helpers that cut off the
 * seconds or sub-second part of a DateTime while keeping its Kind.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	public static class DateHelper
	{
		/// <summary>
		/// スケジュール設定の有効な曜日とスケジュール実施時刻（時、分のみ）を比較
		/// </summary>
		/// <param name="dayofweek">曜日設定</param>
		/// <param name="time">時刻設定</param>
		/// <returns>一致したらtrue／不一致はfalse</returns>
		public static bool ScheduleCheck(bool[] dayofweek, DateTime time)
		{
			DateTime current = DateTime.Now;
			// Only the hour and minute of time are used; the date is today's, so DayOfWeek below
			// is the current day.
			DateTime chktime = new DateTime(current.Year, current.Month, current.Day, time.Hour, time.Minute, 0);
			if ((current.Hour != chktime.Hour) || (current.Minute != chktime.Minute))
			{
				return false;
			}
			// DayOfWeek runs from Sunday = 0 to Saturday = 6, so dayofweek needs seven entries; on
			// Wednesday at 09:30 with time 09:30, this returns dayofweek[3].
			return dayofweek[(int)(chktime.DayOfWeek)];
		}
		/// <summary>
		/// 現在時刻が指定時刻と一致するか
		/// </summary>
		/// <param name="specifiedTime">GUIから受け取った指定時刻</param>
		/// <returns>true:一致する false:一致しない</returns>
		public static bool IsNowSpecifiedTime(DateTime specifiedTime)
		{
			DateTime nowTime;
			// A UTC specifiedTime is compared with the current UTC time, and any other Kind with
			// the current local time.
			if (specifiedTime.Kind == DateTimeKind.Utc)
			{
				nowTime = TruncSeconds(DateTime.UtcNow);
			}
			else
			{
				nowTime = TruncSeconds(DateTime.Now);
			}
			// Only the current time is truncated, so specifiedTime must have zero seconds to ever
			// match.
			return specifiedTime.TimeOfDay == nowTime.TimeOfDay;
		}
		/// <summary>
		/// ミリ秒以下の値を削る
		/// </summary>
		/// <param name="srcTime">元の日時</param>
		/// <returns>ミリ秒以下の値を削った日時</returns>
		public static DateTime TruncMillseconds(DateTime srcTime)
		{
			// 100ナノ秒の1000万倍（1秒）未満を削る
			long TruncValue = 1 * TimeSpan.TicksPerSecond;
			// Integer division drops the remainder, so 10:15:42.7 becomes 10:15:42; TruncSeconds
			// likewise turns it into 10:15:00.
			return new DateTime(srcTime.Ticks / TruncValue * TruncValue, srcTime.Kind);
		}
		/// <summary>
		/// 秒以下の値を削る
		/// </summary>
		/// <param name="srcTime">元の日時</param>
		/// <returns>秒以下の値を削った日時</returns>
		public static DateTime TruncSeconds(DateTime srcTime)
		{
			// 100ナノ秒の6億倍（1分）未満を削る
			long TruncValue = 1 * TimeSpan.TicksPerMinute;
			return new DateTime(srcTime.Ticks / TruncValue * TruncValue, srcTime.Kind);
		}
	}
}
