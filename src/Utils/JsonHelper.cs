/*
 * Forwards JSON loading, parsing, saving and serialization to an IJson set through Inject. Until
 * one is injected, each call logs an error and yields default(T), an empty string or nothing.
 */
using BraroNia.Common;
using BraroNia.Data;
using BraroNia.Log;

namespace BraroNia.Utils
{
	public class JsonHelper : Singleton<JsonHelper>, IJson , Inject<IJson>
	{
		/// <summary>
		/// json对象读取接口 
		/// </summary>
		private IJson json;

		public void Inject(IJson t)
		{
			json = t;
		}
  
		/// <summary>
		/// 解析json文件
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public T LoadJson<T>(string filePath)
		{
			if (json != null)
			{
				return json.LoadJson<T>(filePath);
			}
			LogHelper.Instance.LogError("LoadJson fail, IJson is null");
			return default(T);
		}
		
		
		/// <summary>
		/// 解析json字符创
		/// </summary>
		public virtual T ParseJson<T>(string data)
		{
			if (json != null)
			{
				return json.ParseJson<T>(data);
			}
			LogHelper.Instance.LogError("ParseJson fail, IJson is null");
			return default(T);
		}
    
		
		/// <summary>
		/// 保存json文件
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="filePath"></param>
		/// <param name="isPretty"></param>
		public  void SaveJson(object obj, string filePath,bool isPretty = false)
		{
			if (json != null)
			{
				json.SaveJson(obj,filePath,isPretty);
			}
			else
			{
				LogHelper.Instance.LogError("LoadJson fail, IJson is null");
			}
		}


		/// <summary>
		/// T is passed through to the injected serializer, while the value itself is typed as
		/// object.
		/// </summary>
		public virtual string ToJson<T>(object data,bool isPretty = false)
		{
			if (json != null)
			{
				return json.ToJson<T>(data,isPretty);	
			}else
			{
				LogHelper.Instance.LogError("ToJson fail, IJson is null");
				return string.Empty;
			}


		}
		
	}
}
