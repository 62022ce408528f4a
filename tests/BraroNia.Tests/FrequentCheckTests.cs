/*
 * Tests FrequentCheckUtil's rate limiting over an in-memory store and System.Text.Json. The
 * constructor installs both, and xUnit runs it before every test. FreshFreezeTime configures a
 * key. Each CheckFrequent records a click and returns whether the key is frozen and for how many
 * seconds. Click history is saved as a JSON list of DateTime under "FrequentCheckCache_" plus the
 * key. Throttle and TakeLast are also checked on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using BraroNia.Data;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class FrequentCheckTests
	{
		readonly MemoryStore store = new MemoryStore();

		public FrequentCheckTests()
		{
			DataHelper.Instance.Init(store, store, true);
			JsonHelper.Instance.Inject(new TextJson());
		}

		[Fact]
		public void CheckFrequent_LocksPastCheckLockCount_FreezeGrowsByFactorial()
		{
			// With these settings, the first two checks pass, the third freezes for 10 seconds,
			// and the fourth reports 15, which is 5 more.
			FrequentCheckUtil.FreshFreezeTime("lock", 10f, 5f, 60000, 2, 10);

			Assert.Equal((false, 0f), FrequentCheckUtil.CheckFrequent("lock"));
			// 未冻结时解冻时间不在将来
			Assert.InRange(FrequentCheckUtil.GetUnFreezeTime("lock").unFreezeTime, DateTime.MinValue, DateTime.Now);
			Assert.Equal((false, 0f), FrequentCheckUtil.CheckFrequent("lock"));
			var before = DateTime.Now;
			Assert.Equal((true, 10f), FrequentCheckUtil.CheckFrequent("lock"));
			var (known, unFreeze) = FrequentCheckUtil.GetUnFreezeTime("lock");
			Assert.True(known);
			Assert.InRange(unFreeze, before.AddSeconds(10), DateTime.Now.AddSeconds(10));
			Assert.Equal((true, 15f), FrequentCheckUtil.CheckFrequent("lock"));

			// 重新设置后冻结时间回到初始值
			FrequentCheckUtil.FreshFreezeTime("lock", 10f, 5f, 60000, 2, 10);
			Assert.Equal(10f, FrequentCheckUtil.GetFreezeTime("lock"));
			// A key that was never checked reports no known unfreeze time.
			Assert.False(FrequentCheckUtil.GetUnFreezeTime("never-checked").Item1);
		}

		[Fact]
		public void ClickHistory_PersistedAndReloaded_OldClicksFallInAnotherWindow()
		{
			var old = DateTime.Now.AddHours(-2);
			// Two clicks from two hours ago are seeded. They are loaded, since the saved list
			// grows to 3 with the old one first, but they do not count toward a freeze.
			store.SetString("FrequentCheckCache_reload", JsonSerializer.Serialize(new List<DateTime> { old, old.AddSeconds(1) }));
			FrequentCheckUtil.FreshFreezeTime("reload", 10f, 5f, 60000, 2, 10);

			Assert.Equal((false, 0f), FrequentCheckUtil.CheckFrequent("reload"));

			var saved = JsonSerializer.Deserialize<List<DateTime>>(store.GetString("FrequentCheckCache_reload", ""));
			Assert.Equal(3, saved.Count);
			Assert.Equal(old, saved[0]);
			Assert.Equal(3, FrequentCheckUtil.GetDateCache("reload").Count);
		}

		[Fact]
		public void Throttle_GroupsIntoWindowsFromFirstEntry_TakeLast()
		{
			var start = new DateTime(2026, 1, 1, 12, 0, 0);
			var times = new List<DateTime> { start, start.AddMilliseconds(600), start.AddMilliseconds(1000), start.AddMilliseconds(1200) };
			var windows = times.Throttle(1000);
			// A window holds entries up to exactly 1000 ms after its first entry: +1000 stays in
			// it, and +1200 starts the second window.
			Assert.Equal(new[] { 3, 1 }, windows.Select(j => j.Count));
			Assert.Equal(start.AddMilliseconds(1200), windows[1][0]);
			// An empty list gives one empty window, not zero windows.
			Assert.Empty(Assert.Single(new List<DateTime>().Throttle(1000)));

			var unix = new List<long> { 100, 101, 103 }.Throttle(1000);
			// The long overload treats values as Unix seconds: 101 is within 1000 ms of 100, but
			// 103 is 3000 ms away and starts a new window.
			Assert.Equal(new[] { new List<long> { 100, 101 }, new List<long> { 103 } }, unix);

			Assert.Equal(new[] { 2, 3 }, FrequentCheckUtil.TakeLast(new[] { 1, 2, 3 }, 2));
			Assert.Equal(new[] { 1, 2, 3 }, FrequentCheckUtil.TakeLast(new[] { 1, 2, 3 }, 5));
			// A count above the length returns every element, and a count of 0 returns none.
			Assert.Empty(FrequentCheckUtil.TakeLast(new[] { 1, 2, 3 }, 0));
		}
	}
}
