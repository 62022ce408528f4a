/*
 * Tests TimeUtil conversions. Unix seconds convert to and from local DateTime, dropping
 * milliseconds and using the offset of the given date. Also covered are day offsets from the base
 * day, the night window, day bounds, and the readable and largest-unit strings.
 */
using System;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class TimeUtilTests
	{
		[Fact]
		public void Unix_ToDateTime_RoundTrip()
		{
			var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();
			Assert.Equal(0, epoch.Unix());
			Assert.Equal(epoch.AddSeconds(86400), 86400L.ToDateTime());

			var time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Local);
			Assert.Equal(time, time.Unix().ToDateTime());
			Assert.Equal(time.Unix(), time.AddMilliseconds(999).Unix());

			// 夏令时的日期按当日的偏移换算
			var zone = Environment.GetEnvironmentVariable("TZ");
			// On Unix, .NET reads TZ, and ClearCachedData makes TimeZoneInfo.Local pick up the
			// change; the finally block restores both.
			Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
			TimeZoneInfo.ClearCachedData();
			try
			{
				var summer = new DateTime(2024, 7, 1, 12, 0, 0);
				// Berlin is UTC+2 in summer, so 12:00 local is 10:00 UTC; a fixed +1 offset would
				// give a value 3600 higher.
				Assert.Equal(1719828000, summer.Unix());
				Assert.Equal(summer, 1719828000L.ToDateTime());
			}
			finally
			{
				Environment.SetEnvironmentVariable("TZ", zone);
				TimeZoneInfo.ClearCachedData();
			}
		}

		[Fact]
		public void Day2000_AtNight_StartEndOfDay()
		{
			Assert.Equal(new DateTime(2000, 2, 1), 31.Add2000_01_01Day());
			// The hour is ignored, so 23:00 still counts as 60 days (31 + 29 in a leap February).
			Assert.Equal(60, new DateTime(2000, 3, 1, 23, 0, 0).Subtract2000_01_01Day());

			// Night runs from 22:00 up to but not including 08:00.
			Assert.True(TimeUtil.AtNight(new DateTime(2026, 1, 1, 22, 0, 0)));
			Assert.True(TimeUtil.AtNight(new DateTime(2026, 1, 1, 7, 59, 0)));
			Assert.False(TimeUtil.AtNight(new DateTime(2026, 1, 1, 8, 0, 0)));
			Assert.False(TimeUtil.AtNight(new DateTime(2026, 1, 1, 21, 59, 0)));

			var noon = new DateTime(2026, 3, 4, 12, 30, 0);
			Assert.Equal(new DateTime(2026, 3, 4), noon.StartOfDay());
			Assert.Equal(new DateTime(2026, 3, 5).AddTicks(-1), noon.EndOfDay());
		}

		[Fact]
		public void ReadableStrings()
		{
			// The 40 leftover seconds raise the minutes from 5 to 6.
			Assert.Equal("1小时6分钟", new TimeSpan(1, 5, 40).ToReadableString());
			Assert.Equal("2天", TimeSpan.FromDays(2).ToReadableString());
			Assert.Equal("45秒", TimeSpan.FromSeconds(45).ToReadableString());
			// 400 days gives the age "1", so the age counts whole years.
			Assert.Equal("1", TimeSpan.FromDays(400).ToReadableAgeString());
		}

		[Fact]
		public void MaxUnitFromDayToMinute_AndUnitStr()
		{
			Assert.Equal((TimeUnit.Day, 1), TimeUtil.GetTimeMaxUnitFromDay2Minute(90000));
			Assert.Equal((TimeUnit.Hour, 5), TimeUtil.GetTimeMaxUnitFromDay2Minute(5 * 3600 + 59));
			Assert.Equal((TimeUnit.Minute, 2), TimeUtil.GetTimeMaxUnitFromDay2Minute(150));
			// Anything under a minute but above zero counts as one minute, and 150 seconds
			// truncates to 2 minutes; 0 gives Invalid.
			Assert.Equal((TimeUnit.Minute, 1), TimeUtil.GetTimeMaxUnitFromDay2Minute(30));
			Assert.Equal((TimeUnit.Invalid, 0), TimeUtil.GetTimeMaxUnitFromDay2Minute(0));

			Assert.Equal("2日", TimeUtil.GetTimeMaxUnitFromDay2MinuteStr(172800));
			Assert.Equal("3年", TimeUtil.GetUnitStr((TimeUnit.Year, 3)));
			// An Invalid unit formats as minutes.
			Assert.Equal("3分钟", TimeUtil.GetUnitStr((TimeUnit.Invalid, 3)));
		}
	}
}
