/*
 * Singleton facade that forwards key-value storage calls to an IDataAgent and file calls to an
 * IFileAgent, so callers use one object for both. Init must run before any other member: until
 * then both agents are null and every forwarded call throws NullReferenceException. A second Init
 * without force keeps the current agents and only logs an error.
 */
using BraroNia.Common;
using BraroNia.Log;

namespace BraroNia.Data

{
	public class DataHelper : Singleton<DataHelper>, InitEx<IDataAgent, IFileAgent>, IDataAgent, IFileAgent
	{
		private IDataAgent dataAgent;
		private IFileAgent fileAgent;

		/// <summary>
		/// Comes straight from the file agent, so reading it before Init throws.
		/// </summary>
		public string InternalPersistentPath
		{
			get => fileAgent.InternalPersistentPath;
		}

		public bool IsInit { get; set; }

		/// <summary>
		/// Both agents are replaced together; with force, passing null for either makes its later
		/// calls throw.
		/// </summary>
		public void Init(IDataAgent t, IFileAgent u, bool force = false)
		{
			if (!IsInit || force)
			{
				dataAgent = t;
				fileAgent = u;
				IsInit = true;
			}
			else
			{
				// Refusing the reset keeps the data held by the current agents intact.
				LogHelper.Instance.LogError("请勿重复设置数据代理，如果需要重置代理，请将force参数改为true强制设置，重复设置数据代理可能造成当前数据状态丢失");
			}
		}

		public float GetFloat(string key, float default_value)
		{
			return dataAgent.GetFloat(key, default_value);
		}

		public T GetObject<T>(string key)
		{
			return dataAgent.GetObject<T>(key);
		}

		public void SetObject<T>(string key, T t)
		{
			dataAgent.SetObject(key, t);
		}

		public int GetInt(string key, int default_value)
		{
			return dataAgent.GetInt(key, default_value);
		}

		public string GetString(string key, string default_value)
		{
			return dataAgent.GetString(key, default_value);
		}

		public bool HasKey(string key)
		{
			return dataAgent.HasKey(key);
		}

		public void SetFloat(string key, float value)
		{
			dataAgent.SetFloat(key, value);
		}

		public void SetInt(string key, int value)
		{
			dataAgent.SetInt(key, value);
		}

		public void SetString(string key, string value)
		{
			dataAgent.SetString(key, value);
		}

		public void Save()
		{
			dataAgent.Save();
		}

		public void DeleteData()
		{
			dataAgent.DeleteData();
		}

		public void WriteFile(string path, string contents)
		{
			fileAgent.WriteFile(path, contents);
		}

		public string ReadFile(string path)
		{
			return fileAgent.ReadFile(path);
		}

		public void WriteByte(string path, byte[] contents)
		{
			fileAgent.WriteByte(path, contents);
		}

		public byte[] ReadByte(string path)
		{
			return fileAgent.ReadByte(path);
		}

		/// <summary>
		/// The object is passed as object while T is forwarded unchanged, so the agent decides how
		/// T and obj relate.
		/// </summary>
		public void WriteObject<T>(object obj, string path)
		{
			fileAgent.WriteObject<T>(obj, path);
		}

		public T ReadObject<T>(string path)
		{
			return fileAgent.ReadObject<T>(path);
		}

		public bool Exists(string path)
		{
			return fileAgent.Exists(path);
		}

		public void DeleteFile(string path)
		{
			fileAgent.DeleteFile(path);
		}
	}
}
