/*
 * Rate-limits repeated actions per string tag. CheckFrequent stamps the current time into a
 * per-tag list, which is loaded once from DataHelper and saved back as JSON. It splits the list
 * into windows with Throttle and reports a freeze when any window holds more stamps than the lock
 * count. FreshFreezeTime must run for a tag first, or the dictionary lookups throw
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraroNia.Data;
using BraroNia.Log;

namespace BraroNia.Utils
{
	public static  class FrequentCheckUtil
	{
		public struct FrequentCheckConfig
		{
			public float  FreezeTime;
			public float Factorial;
			public int ThrottleMillSeconds;
			public int CheckLockCount;
			public int CacheCount;
		}

		

		/// <summary>
		/// In-memory timestamp lists per tag. GetDateCache returns the stored list itself, so
		/// callers that add to it or trim it change the cached state.
		/// </summary>
		private static Dictionary<string,List<DateTime>> clickData = new Dictionary<string, List<DateTime>>();
		
		private static Dictionary<string,FrequentCheckConfig> FrequentCheckConfigDic = new Dictionary<string, FrequentCheckConfig>();
		/// <summary>
		/// Current freeze length per tag, raised by Factorial after each freeze.
		/// </summary>
		private static Dictionary<string,float> FreezeTimeDic = new Dictionary<string, float>();
		
		private static List<DateTime> LoadCache(string tag)
		{
			var cacheDataStr = DataHelper.Instance.GetString($"FrequentCheckCache_{tag}", "");
			LogHelper.Instance.Log($"{tag} cache is {cacheDataStr}");
			return string.IsNullOrEmpty(cacheDataStr) ? new List<DateTime>() : JsonHelper.Instance.ParseJson<List<DateTime>>(cacheDataStr);
		}

		private static void SaveCache(string tag, List<DateTime> data)
		{
			var json = JsonHelper.Instance.ToJson<List<DateTime>>(data);
			DataHelper.Instance.SetString($"FrequentCheckCache_{tag}", json);
		}

		public static List<DateTime> AddDateCache(string tag, DateTime dateTime)
		{
			var tagData = GetDateCache(tag);
			tagData.Add(dateTime);
			
			LogHelper.Instance.Log($"clickData  {string.Join(",",tagData)}, add value is-{dateTime.ToString(TimeUtil.EnCultureInfo)}");
			
			return tagData;
		}

		public static List<DateTime> GetDateCache(string tag)
		{
			if (!clickData.TryGetValue(tag, out var tagData))
			{
				tagData = LoadCache(tag);
				clickData.Add(tag, tagData);
			}

			return tagData;
		}

		//清理时间缓存
		private static void ClearDateCache(List<DateTime> data, int CacheCount)
		{
			// Trims only when the list exceeds twice CacheCount, then keeps the newest CacheCount.
			// With CacheCount 5, a list of 10 stays and a list of 11 drops to 5.
			if (data.Count > Math.Max(0,CacheCount * 2))
			{
				var arr = data.TakeLast(CacheCount).ToArray();	
				data.Clear();
				data.AddRange(arr);	
			}
		}

		//检测是否频繁
		public static (bool,float freezeTime) CheckFrequent(string tag)
		{
			var tagData = AddDateCache(tag, DateTime.Now);
			
			ClearDateCache(tagData, FrequentCheckConfigDic[tag].CacheCount);

			SaveCache(tag,tagData);
			
			//节流
			var throttleData = Throttle(tagData, FrequentCheckConfigDic[tag].ThrottleMillSeconds);
			
			//通过检测的数据长度集合
			var checkResult = throttleData.Select(j => j.Count).ToArray();

			LogHelper.Instance.Log($"{tag} throttleData is {string.Join(" ",checkResult)}");
			// Example: with ThrottleMillSeconds 1000 and CheckLockCount 3, stamps at 0, 200, 400
			// and 600 ms form one window of 4, which exceeds 3 and freezes.
			if (checkResult.Any(j => j > FrequentCheckConfigDic[tag].CheckLockCount))
			{
				var arr = tagData.TakeLast(FrequentCheckConfigDic[tag].CheckLockCount).ToArray();	
				tagData.Clear();
				tagData.AddRange(arr);	
				
				SaveCache(tag,tagData);
			
				LogHelper.Instance.Log($"{tag} saveData is {string.Join(" ",tagData)}");
				
				// Returns the length before the increase, so with FreezeTime 10 and Factorial 5,
				// successive freezes last 10, 15 and 20 seconds.
				var freezeTime = GetFreezeTime(tag,true);

				UnFreezeTimeDic[tag] = DateTime.Now.AddSeconds(freezeTime);

				return (true,freezeTime);
			}
			else
			{
				// 未触发冻结, 解冻时间即当前时间
				UnFreezeTimeDic[tag] = DateTime.Now;
				return (false, 0);
			}
		}

		private static Dictionary<string, DateTime> UnFreezeTimeDic = new Dictionary<string, DateTime>();
		
		//获取解冻时间
		public static (bool, DateTime unFreezeTime) GetUnFreezeTime(string tag)
		{
			if (UnFreezeTimeDic.TryGetValue(tag, out var unFreezeTime))
			{
				return (true, unFreezeTime);
			}
			else
			{
				return (false, unFreezeTime);
			}
		}
		
		//获取冻结时间
		public static float GetFreezeTime(string tag, bool addFactorial = false)
		{
			var freezeTime = FreezeTimeDic[tag];
			if (addFactorial)
			{
				FreezeTimeDic[tag] += FrequentCheckConfigDic[tag].Factorial;
			}
			return freezeTime;
		}
		
		
		public static void FreshFreezeTime(string tag, float freezeTime, float factorial, int millSeconds, int checkLockCount, int cache)
		{
			FrequentCheckConfigDic[tag] = new FrequentCheckConfig()
			{
				FreezeTime = freezeTime,
				Factorial = factorial,
				ThrottleMillSeconds = millSeconds,
				CheckLockCount = checkLockCount,
				CacheCount = cache
			};
			
			// Resetting here restarts the growing freeze length at the base value; stored
			// timestamps are kept.
			FreezeTimeDic[tag] = freezeTime;
		}

		//拆分时间数值
		public static List<List<DateTime>> Throttle(this List<DateTime> dateTimes, int millisecond)
		{
			var result = new List<List<DateTime>>();

			var dateTimeList = new List<DateTime>();

			foreach (var dateTime in dateTimes)
			{
				if (dateTimeList.Count == 0)
				{
					dateTimeList.Add(dateTime);
				}
				else
				{
					// Each window is anchored at its first stamp, and a stamp joins while it is at
					// most millisecond after that anchor, inclusive. With 1000 ms, stamps at 0,
					// 600, 1000 and 1200 give [0,600,1000] and [1200]. Input is not sorted.
					if ((dateTime - dateTimeList[0]).TotalMilliseconds <= millisecond)
					{
						dateTimeList.Add(dateTime);
					}
					else
					{
						result.Add(new List<DateTime>(dateTimeList));
						dateTimeList.Clear();
						dateTimeList.Add(dateTime);
					}
				}
			}
			// Flushes the last open window, so empty input yields one empty window.
			result.Add(new List<DateTime>(dateTimeList));
			return result;
		}
		
		public static List<List<long>> Throttle(this List<long> unixLongData, int millisecond)
		{
			// Converts Unix seconds to local DateTime and back, so windows are measured at
			// whole-second resolution.
			var dateTimeList = unixLongData.Select(j => j.ToDateTime()).ToList(); 

			return dateTimeList
				.Throttle(millisecond)
				.Select(j =>
				{	
					return j.Select(x => x.Unix()).ToList();
				})
				.ToList();
		}

		public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int N)
		{
			// Skips all but the last N items; an N at or above the count returns everything.
			return source.Skip(Math.Max(0, source.Count() - N));
		}

	}
}
