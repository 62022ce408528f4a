using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraroNia.Common;
using BraroNia.Log;

namespace BraroNia.Utils
{
	public class HttpsUrlFix : IUrlFix
	{
		public static HashSet<string> HttpsHost = new HashSet<string>()
		{
			"aas.service.example",
			"legacy-idcheck.service.example",
		};

		public Url FixUrl(Url url)
		{
			// Listed hosts match by prefix and switch to https with the port left as set.
			if (HttpsHost.Any(j => url.Hostname.StartsWith(j)))
			{
				url.Protocol = Protocol.https;
			}
			else
			{
				//没有固定使用https的，只允许http使用https
				if (CommonConfig.Config.UseHttps)
				{
					if (url.Protocol == Protocol.http)
					{
						// The port rises by 10000 along with the switch, so the default 80 becomes
						// 10080.
						url.Protocol = Protocol.https;
						//http是80
						//https是443
						//为了区分pc客户端使用http的80段端口 
						//我们这里也加上   http override不是80
						url.Port += 10000;
					}
				}
			}
			
			return url;
		}
	}
	
	
	public struct Url
	{
		public Protocol Protocol;
		public string Hostname;
		public ushort Port;
		public string Path;
		public IDictionary<string,string> ParamsDic;
		
		/// <summary>
		/// A static list shared by every Url, applied in insertion order by ToString.
		/// </summary>
		private static List<IUrlFix> Fixes = new List<IUrlFix>
		{
			new HttpsUrlFix()
		};

		public static Url CreateUrl()
		{
			return new Url()
			{
				Protocol = Protocol.http,
				Hostname = string.Empty,
				Port = 80,
				Path = string.Empty,
				ParamsDic = new Dictionary<string, string>()
			};
		}

		public static void AddUrlFix(IUrlFix urlFix)
		{
			if (!Fixes.Contains(urlFix))
			{
				Fixes.Add(urlFix);
			}
		}

		public static void RemoveUrlFix(IUrlFix urlFix)
		{
			if (Fixes.Contains(urlFix))
			{
				Fixes.Remove(urlFix);
			}
		}

		public static void ClearUrlFix()
		{
			Fixes.Clear();
		}
		

		public Url SetProtcol(Protocol protocol)
		{
			Protocol = protocol;
			// Setters change this instance and return a copy, so chains work on CreateUrl's
			// result; the copies share one ParamsDic.
			return this;
		}

		public Url SetHostname(string hostname)
		{
			Hostname = hostname;
			return this;
		}

		public Url SetPort(ushort port)
		{
			Port = port;
			return this;
		}

		public Url SetPath(string path)
		{
			Path = path;
			return this;
		}

		public Url SetParam(string key,string value)
		{
			if (key != null)
			{
				ParamsDic[key] = value;
			}
			else
			{
				LogHelper.Instance.LogError(string.Format("构建{0}://{1}:{2}/{3}的时候参数的Key为空，对应value是{4}。",Protocol.ToString(),Hostname,Port,Path,value));
			}

			return this;
		}

		public override string ToString()
		{
			//后置处理
			var url = this;
			foreach (var fix in Fixes)
			{
				url = fix.FixUrl(url);
			}
			
			var result = new StringBuilder();
			result.Append(string.Format("{0}://{1}:{2}/{3}",url.Protocol.ToString(),url.Hostname,url.Port,url.Path));

			if (url.ParamsDic.Count > 0)
			{
				result.Insert(result.Length,"?");
				foreach (var param in url.ParamsDic)
				{
					// Pairs with an empty key or value are left out with a warning; values are
					// escaped with Uri.EscapeDataString, but keys are not.
					if(!string.IsNullOrEmpty(param.Key) && !string.IsNullOrEmpty(param.Value))
					{
						result.Append(param.Key + "=" + Uri.EscapeDataString(param.Value) + "&");
					}
					else
					{
						LogHelper.Instance.LogWarning(string.Format("组装到{0} 有空的参数 key：{1}，value：{2}。",result,param.Key,param.Value));
					}
				}
				// Removes the trailing '&', or the '?' itself when every pair was left out.
				result.Remove(result.Length - 1,1);
			}
			return result.ToString();
		}
	}
}
