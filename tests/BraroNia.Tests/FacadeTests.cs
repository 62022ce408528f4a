/*
 * Tests the singleton facades that forward to injected agents. LogHelper forwards to an ILog, and
 * DataHelper splits calls between a key-value agent and a file agent. ResourcesHelper, JsonHelper
 * and LoomHelper forward to what was injected. A forced Init replaces earlier agents, while an
 * unforced repeat keeps the first. With nothing injected, the tested calls do nothing and return
 * empty or default results.
 */
using System.IO;
using BraroNia.Data;
using BraroNia.Log;
using BraroNia.Resources;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class FacadeTests
	{
		[Fact]
		public void LogHelper_AfterInit_EachCallReachesAgent()
		{
			var agent = new RecordingLog();
			LogHelper.Instance.Init(agent, true);

			LogHelper.Instance.Log("a");
			LogHelper.Instance.Log("b", "net");
			LogHelper.Instance.LogWarning("c", 3);
			LogHelper.Instance.LogError("d");
			LogHelper.Instance.AddLog("e", LogType.Error, "ui", 4);

			// Each helper call maps to the matching agent overload, so the strings show which tags
			// got through; for example, AddLog with "ui" and 4 gives "Error[ui|4]:e".
			Assert.Equal(new[] { "Log:a", "Log[net]:b", "Warning[3]:c", "Error:d", "Error[ui|4]:e" }, LogHelper.Instance.GetAllLog());
			Assert.True(LogHelper.Instance.FindTagLog("net", out var found));
			Assert.Equal(new[] { "Log[net]:b" }, found);
			LogHelper.Instance.ClearLog();
			// ClearLog reaches the agent and empties its Entries list.
			Assert.Empty(agent.Entries);
		}

		[Fact]
		public void LogHelper_WithoutAgent_DoesNothing_RepeatInitKeepsFirst()
		{
			LogHelper.Instance.Init(null, true);
			LogHelper.Instance.Log("lost");
			// With a null agent, the find calls return false together with an empty array, not
			// null.
			Assert.False(LogHelper.Instance.FindLog("lost", out var none));
			Assert.Empty(none);
			Assert.False(LogHelper.Instance.FindTagLog(1, out none));
			Assert.Empty(none);

			var first = new RecordingLog();
			var second = new RecordingLog();
			LogHelper.Instance.Init(first, true);
			LogHelper.Instance.Init(second);
			LogHelper.Instance.Log("kept");

			Assert.Empty(second.Entries);
			Assert.Equal(2, first.Entries.Count);
			// StartsWith leaves the error text free; only the count and order (one error, then
			// "kept") are pinned.
			Assert.StartsWith("Error:", first.Entries[0]);
			Assert.Equal("Log:kept", first.Entries[1]);
		}

		[Fact]
		public void DataHelper_KeysReachDataAgent_FilesReachFileAgent()
		{
			var data = new MemoryStore();
			var files = new MemoryStore { InternalPersistentPath = "/games/save" };
			DataHelper.Instance.Init(data, files, true);

			DataHelper.Instance.SetInt("level", 7);
			DataHelper.Instance.SetString("name", "nia");
			DataHelper.Instance.WriteFile("a.txt", "hello");

			Assert.Equal(7, data.Items["level"]);
			Assert.Equal("nia", DataHelper.Instance.GetString("name", ""));
			Assert.Equal(1.5f, DataHelper.Instance.GetFloat("missing", 1.5f));
			// Key-value calls reach only the data agent and file calls only the file agent, even
			// though both are MemoryStore instances.
			Assert.False(files.HasKey("level"));
			Assert.Equal("hello", files.Items["a.txt"]);
			Assert.True(DataHelper.Instance.Exists("a.txt"));
			Assert.False(data.Exists("a.txt"));
			// The path comes from the file agent; the data agent still has the default
			// "/persistent".
			Assert.Equal("/games/save", DataHelper.Instance.InternalPersistentPath);
		}

		[Fact]
		public void DataHelper_RepeatInitWithoutForce_KeepsFirstAgents()
		{
			var first = new MemoryStore();
			DataHelper.Instance.Init(first, first, true);
			var second = new MemoryStore();
			DataHelper.Instance.Init(second, second);

			DataHelper.Instance.SetInt("k", 1);
			DataHelper.Instance.WriteByte("f", new byte[] { 1 });

			Assert.True(first.HasKey("k"));
			Assert.True(first.Exists("f"));
			// Both the key write and the file write land in the first store, so the unforced
			// second Init changed neither agent.
			Assert.Empty(second.Items);
		}

		[Fact]
		public void ResourcesHelper_LoadForwardsToInjected()
		{
			ResourcesHelper.Instance.Inject(new PathResources());

			// PathResources prefixes "res:", so this result proves that Load forwarded the path
			// unchanged.
			Assert.Equal("res:ui/login", ResourcesHelper.Instance.Load<string>("ui/login"));
		}

		[Fact]
		public void JsonHelper_ForwardsToInjected_WithoutOneGivesDefaults()
		{
			JsonHelper.Instance.Inject(new TextJson());
			Assert.Equal("[1,2]", JsonHelper.Instance.ToJson<int[]>(new[] { 1, 2 }));
			Assert.Equal(new[] { 3, 4 }, JsonHelper.Instance.ParseJson<int[]>("[3,4]"));
			var path = Path.GetTempFileName();
			JsonHelper.Instance.SaveJson(new[] { 5 }, path);
			Assert.Equal(new[] { 5 }, JsonHelper.Instance.LoadJson<int[]>(path));
			File.Delete(path);

			JsonHelper.Instance.Inject(null);
			// With no JSON agent, ToJson gives "" and ParseJson and LoadJson give default(T).
			// SaveJson writes nothing, which shows because the file was deleted above and does not
			// reappear.
			Assert.Equal("", JsonHelper.Instance.ToJson<int[]>(new[] { 1 }));
			Assert.Null(JsonHelper.Instance.ParseJson<int[]>("[1]"));
			Assert.Equal(0, JsonHelper.Instance.LoadJson<int>(path));
			JsonHelper.Instance.SaveJson(1, path);
			Assert.False(File.Exists(path));
		}

		[Fact]
		public void LoomHelper_ForwardsToInjected_DropsWithoutOne()
		{
			var helper = new LoomHelper();
			var runs = 0;
			helper.RunOnMainThread(() => runs++);
			helper.RunAsyncThread(() => runs++);
			Assert.Equal(0, runs);

			var loom = new ImmediateLoom();
			helper.Inject(loom);
			helper.RunOnMainThread(() => runs++, 2f);
			helper.RunAsyncThread(() => runs++);

			// The count of 2 shows that the two actions sent before injection were dropped, not
			// queued and replayed.
			Assert.Equal(2, runs);
			Assert.Equal(new[] { "main:2", "async" }, loom.Calls);
		}
	}
}
