using System;
using System.Globalization;
using BraroNia.Data;
using BraroNia.Log;

namespace BraroNia.Utils
{
	public static class TimeUtil
	{
		/// <summary>
		/// The day index counts from 2000-01-01, with an unspecified Kind.
		/// </summary>
		public static DateTime Add2000_01_01Day(this int dayIndex) { return startDay.AddDays(dayIndex); }
		public static int Subtract2000_01_01Day(this DateTime dateTime) { return (dateTime - startDay).Days; }
		public static int Subtract2000_01_01Day(this long dateTime) { return (dateTime.ToDateTime() - startDay).Days; }

		static DateTime startDay = new DateTime(2000, 1, 1);
		static DateTime _19700101                  = new DateTime(year: 1970, month: 1, day: 1, 0, 0, 0, DateTimeKind.Utc);
		public static CultureInfo EnCultureInfo = new CultureInfo("en");

		public static bool AtNight(DateTime dateTime)
		{
			// Night is 22:00 through 07:59.
			return dateTime.Hour >= 22 || dateTime.Hour < 8;
		}

		/// <summary>
		/// DateTime格式转换为Unix时间戳格式
		/// </summary>
		/// <param name="dateTime"> DateTime时间格式</param>
		/// <returns>Unix时间戳格式, 单位(s)</returns>
		public static long Unix(this DateTime dateTime)
		{
			// dateTime is read as local (unless its Kind is Utc), with the offset in force on that
			// date. ToDateTime uses the same rule, so the two round-trip to the second.
			// Dividing ticks truncates fractional seconds toward zero.
			return (dateTime.ToUniversalTime() - _19700101).Ticks / TimeSpan.TicksPerSecond;
		}

		public static DateTime ToDateTime(this long unixSeconds)
		{
			//使用本地时间
			return TimeZoneInfo.ConvertTime(_19700101.AddSeconds(unixSeconds), TimeZoneInfo.Local);
		}
		

		public static (TimeUnit timeUnit, int value) GetTimeMaxUnitFromDay2Minute(int resetSeconds)
		{
			var timeSpan = TimeSpan.FromSeconds(resetSeconds);
			return GetTimeMaxUnitFromDay2Minute(timeSpan);
		}
		
		public static string GetTimeMaxUnitFromDay2MinuteStr(long resetSeconds)
		{
			var timeSpan = TimeSpan.FromSeconds(resetSeconds);
			return GetUnitStr(GetTimeMaxUnitFromDay2Minute(timeSpan));
		}

		public static string ToReadableAgeString(this TimeSpan span)
		{
			// Uses a 365.25-day year, rounded to a whole number: 400 days gives 1.095, shown as
			// "1".
			return string.Format("{0:0}", span.Days / 365.25);
		}

		public static string ToReadableString(this TimeSpan span)
		{
			// Minutes round up when seconds exceed 30 and at least one minute exists, carrying into
			// hours and days. Seconds show only when no day, hour or minute does. 1h 5m 40s gives
			// "1小时6分钟", 59m 40s gives "1小时".
			var bRoundUp = span.Minutes > 0 && span.Seconds > 30;
			if (bRoundUp) span = span.Add(TimeSpan.FromSeconds(60 - span.Seconds));
			var formatted = string.Format("{0}{1}{2}",
				span.Duration().Days > 0 ? string.Format("{0}天", span.Days) : string.Empty,
				span.Duration().Hours > 0 ? string.Format("{0}小时", span.Hours) : string.Empty,
				span.Duration().Minutes > 0
					? string.Format("{0}分钟", span.Minutes)
					: string.Empty);
			if (string.IsNullOrEmpty(formatted)) 
				formatted = string.Format("{0}秒", span.Seconds);
			return formatted;
		}
		
		
		public static DateTime StartOfDay(this DateTime theDate)
		{
			return theDate.Date;
		}
		public static DateTime EndOfDay(this DateTime theDate)
		{
			// The last tick of the same day.
			return theDate.Date.AddDays(1).AddTicks(-1);
		}

		//返回天级别，没有则找小时级别，没有则找分钟级别
		public static (TimeUnit, int) GetTimeMaxUnitFromDay2Minute(TimeSpan timeSpan)
		{
			// Only the largest nonzero unit is kept, truncated: 90000 s (1 day 1 hour) gives (Day,
			// 1). Positive spans under a minute report 1 minute. Zero or negative spans give
			// Invalid with value 0.
			TimeUnit unit;
			int value = 0;
			if (timeSpan.TotalDays > 0)
			{
				if (timeSpan.Days > 0)
				{
					value = Math.Max(1, timeSpan.Days);
					unit = TimeUnit.Day;
				}else if (timeSpan.Hours > 0)
				{
					value = Math.Max(1, timeSpan.Hours);
					unit = TimeUnit.Hour;
				}else if (timeSpan.Minutes > 0)
				{
					value = Math.Max(1, timeSpan.Minutes);
					unit = TimeUnit.Minute;
				}
				else
				{
					value = 1;
					unit = TimeUnit.Minute;
				}
			}else
			{
				unit = TimeUnit.Invalid;
			}
			return (unit, value);
		}
		/// <summary>
		/// Invalid and unlisted units fall back to 分钟; (Day, 2) gives "2日".
		/// </summary>
		public static string GetUnitStr((TimeUnit,int) unitValue)
		{
			string unitStr;
			
			switch (unitValue.Item1)
			{
				case TimeUnit.Year:
					unitStr = "年";
					break;
				case TimeUnit.Month:
					unitStr = "月";
					break;
				case TimeUnit.Day:
					unitStr = "日";
					break;
				case TimeUnit.Hour:
					unitStr = "小时";
					break;
				case TimeUnit.Minute:
					unitStr = "分钟";
					break;
				case TimeUnit.Second:
					unitStr = "秒";
					break;
				case TimeUnit.Millsecond:
					unitStr = "毫秒";
					break;
				default:
					unitStr = "分钟";
					break;
			}
			
			return $"{unitValue.Item2}{unitStr}";
		}
	}
}
