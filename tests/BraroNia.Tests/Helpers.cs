/*
 * Test doubles for the library's injectable agents, plus an assembly attribute that runs all tests
 * one at a time. RecordingLog and ImmediateLoom turn each call into a string in a public list, so
 * tests can assert the exact call order and arguments. MemoryStore serves as both the key-value
 * agent and the file agent over one dictionary. TextJson, PathResources and FixedLocalization
 * return results that are easy to recognize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using BraroNia.Data;
using BraroNia.Localize;
using BraroNia.Log;
using BraroNia.Net;
using BraroNia.Resources;
using BraroNia.Utils;
using Xunit;

// 库的单例与静态状态为进程共享，测试串行执行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraroNia.Tests
{
	/// <summary>
	/// 记录每次调用的 ILog
	/// </summary>
	public class RecordingLog : ILog
	{
		/// <summary>
		/// Public so tests can compare it directly. Each entry is the level, an optional bracketed
		/// tag, a colon, then the message.
		/// </summary>
		public List<string> Entries = new List<string>();

		public void ShowLog(string data, LogType logType) => Entries.Add($"{logType}:{data}");
		public void Log(object data) => Entries.Add($"Log:{data}");
		public void Log(object data, string tag) => Entries.Add($"Log[{tag}]:{data}");
		public void Log(object data, int tag) => Entries.Add($"Log[{tag}]:{data}");
		public void LogWarning(object message) => Entries.Add($"Warning:{message}");
		public void LogWarning(object message, string tag) => Entries.Add($"Warning[{tag}]:{message}");
		public void LogWarning(object message, int tag) => Entries.Add($"Warning[{tag}]:{message}");
		public void LogError(object message) => Entries.Add($"Error:{message}");
		public void LogError(object message, string tag) => Entries.Add($"Error[{tag}]:{message}");
		public void LogError(object message, int tag) => Entries.Add($"Error[{tag}]:{message}");
		public string[] GetAllLog() => Entries.ToArray();
		public void ClearLog() => Entries.Clear();
		/// <summary>
		/// Both tags are always written, so the defaults show as "[|-1]".
		/// </summary>
		public void AddLog(object data, LogType logType, string tag1 = "", int tag2 = -1) => Entries.Add($"{logType}[{tag1}|{tag2}]:{data}");
		public void ReadLog(string data) => Entries.Add($"Read:{data}");

		/// <summary>
		/// This is a substring match over the formatted entries, so a keyword can also hit the
		/// level or tag text.
		/// </summary>
		public bool FindLog(string keyword, out string[] result)
		{
			result = Entries.Where(j => j.Contains(keyword)).ToArray();
			return result.Length > 0;
		}

		/// <summary>
		/// The search is for "[tag]", so AddLog entries, whose brackets hold "tag1|tag2", never
		/// match.
		/// </summary>
		public bool FindTagLog(string tag, out string[] result) => FindLog($"[{tag}]", out result);
		public bool FindTagLog(int tag, out string[] result) => FindLog($"[{tag}]", out result);
	}

	/// <summary>
	/// 内存中的键值与文件存储
	/// </summary>
	public class MemoryStore : IDataAgent, IFileAgent
	{
		/// <summary>
		/// Keys and file paths share this one dictionary, so a key and a path with the same name
		/// overwrite each other.
		/// </summary>
		public Dictionary<string, object> Items = new Dictionary<string, object>();

		public string InternalPersistentPath { get; set; } = "/persistent";

		/// <summary>
		/// The cast throws InvalidCastException when the stored value has another type, for example
		/// GetInt on a key set by SetString.
		/// </summary>
		T Get<T>(string key, T default_value) => Items.TryGetValue(key, out var value) ? (T)value : default_value;

		public bool HasKey(string key) => Items.ContainsKey(key);
		public void SetInt(string key, int value) => Items[key] = value;
		public int GetInt(string key, int default_value) => Get(key, default_value);
		public void SetString(string key, string value) => Items[key] = value;
		public string GetString(string key, string default_value) => Get(key, default_value);
		public void SetFloat(string key, float value) => Items[key] = value;
		public float GetFloat(string key, float default_value) => Get(key, default_value);
		public T GetObject<T>(string key) => Get(key, default(T));
		public void SetObject<T>(string key, T t) => Items[key] = t;
		/// <summary>
		/// Writes already take effect immediately, so there is nothing to flush.
		/// </summary>
		public void Save() { }
		public void DeleteData() => Items.Clear();
		public void WriteFile(string path, string contents) => Items[path] = contents;
		public string ReadFile(string path) => Get(path, (string)null);
		public void WriteByte(string path, byte[] contents) => Items[path] = contents;
		public byte[] ReadByte(string path) => Get(path, (byte[])null);
		public void WriteObject<T>(object obj, string path) => Items[path] = obj;
		public T ReadObject<T>(string path) => Get(path, default(T));
		public bool Exists(string path) => Items.ContainsKey(path);
		public void DeleteFile(string path) => Items.Remove(path);
	}

	/// <summary>
	/// System.Text.Json 上的 IJson
	/// </summary>
	public class TextJson : IJson
	{
		/// <summary>
		/// data is cast to T before serializing, so the ToJson&lt;object&gt; call in SaveJson
		/// serializes by the runtime type.
		/// </summary>
		public string ToJson<T>(object data, bool isPretty = false) => JsonSerializer.Serialize((T)data, new JsonSerializerOptions { WriteIndented = isPretty });
		public T ParseJson<T>(string json) => JsonSerializer.Deserialize<T>(json);
		public void SaveJson(object obj, string filePath, bool isPretty = false) => File.WriteAllText(filePath, ToJson<object>(obj, isPretty));
		public T LoadJson<T>(string filePath) => ParseJson<T>(File.ReadAllText(filePath));
	}

	/// <summary>
	/// 立即执行并记录调用的 ILoom
	/// </summary>
	public class ImmediateLoom : ILoom
	{
		public List<string> Calls = new List<string>();

		/// <summary>
		/// Runs the action synchronously on the calling thread; the delay is only recorded.
		/// </summary>
		public void RunOnMainThread(Action action, float delayTime = 0f)
		{
			Calls.Add($"main:{delayTime}");
			action();
		}

		public void RunAsyncThread(Action action)
		{
			Calls.Add("async");
			action();
		}
	}

	public class PathResources : IResources
	{
		/// <summary>
		/// "as T" yields null for any T that a string cannot be assigned to.
		/// </summary>
		public T Load<T>(string resPath) where T : class => ("res:" + resPath) as T;
	}

	public class FixedLocalization : ILocalization
	{
		/// <summary>
		/// Echoes the key and language so tests can see what was forwarded; defaultStr is ignored.
		/// </summary>
		public string GetNetLocalization(string key, string language, string defaultStr = "") => $"{key}|{language}";
		public string GetErrorCodeLocalization(Err err, string defaultStr = "") => "err:" + err;
	}
}
