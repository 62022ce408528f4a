/*
 * Holds two shared settings objects, each read through a static property that falls back to a
 * default and logs an error when nothing was set. CommonConfig carries channel, game name,
 * version, HTTPS choice and default login IPs. CommonWrapper reports device id, channel-device
 * text, language code and live network availability. SetConfig and SetWrapper should run once at
 * startup, before any read. Reading first installs the default, so a later plain Set call is
 * refused and only logs an error; force is then needed.
 */
using BraroNia.Common;
using BraroNia.Data;
using BraroNia.Log;
using BraroNia.Net;
using BraroNia.Utils;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace BraroNia.Common

{
	/// <summary>
	/// 通用配置信息
	/// 为了便于继承，与其他不同的写法
	/// </summary>
	[Serializable]
	public class CommonConfig
	{
		/// <summary>
		/// Null until SetConfig runs or Config is first read; every later read returns this same
		/// instance.
		/// </summary>
		private static CommonConfig _config;
		/// <summary>
		/// Members are virtual so a subclass can override them and be installed with SetConfig.
		/// </summary>
		public virtual string ChannelName { get; set; }
		public virtual bool IsUseDefaultServerIP { get; set; } = false;
		public virtual string GameName { get; set; }
		public virtual string GameVersion { get; set; }
		public virtual bool UseHttps { get; set; } = false;
		public virtual List<string> DefaultLoginIPs { get; set; } = new List<string>();

		public CommonConfig() { }

		public void SetChannelName(string channleName)
		{
			ChannelName = channleName;
		}

		public void SetGameName(string gameName)
		{
			GameName = gameName;
		}

		public void SetGameVersion(string version)
		{
			GameVersion = version;
		}

		/// <summary>
		/// 没有词典数据
		/// </summary>
		/// <returns></returns>
		public static CommonConfig GetDefaultConfig()
		{
			// DefaultLoginIPs is not set here and stays the empty list from its initializer.
			CommonConfig cfg = new CommonConfig();
			cfg.ChannelName = "";
			cfg.IsUseDefaultServerIP = false;
			cfg.GameName = "";
			cfg.GameVersion = "";
			cfg.UseHttps = false;
			return cfg;
		}

		public static CommonConfig Config
		{
			get
			{
				if (_config == null)
				{
					LogHelper.Instance.LogError("访问CommonConfig的时候没有设置Config，请继承实现CommonConfig并重载对应元素后设置Config，不然将会使用默认Config");
					_config = GetDefaultConfig();
				}

				return _config;
			}
		}

		public static void SetConfig(CommonConfig config, bool force = false)
		{
			// With force, the new value replaces the old one even if it is null; a null makes the
			// next Config read log the error and rebuild the default.
			if (_config == null || force)
			{
				_config = config;
			}
			else
			{
				LogHelper.Instance.LogError("请勿重复设置CommonConfig，如果需要重置配置，请将force参数改为true强制设置");
			}
		}
	}

	/// <summary>
	/// 通用环境信息
	/// 通用环境未来有可能需要变得可继承，现在无法保证它的准确性
	/// 实时获取时，期望使用属性进行获取
	/// </summary>
	public class CommonWrapper
	{
		private static CommonWrapper _wrapper;

		//设备ID
		public virtual string DeviceId { get; } = "default_device_id";

		//渠道_远程登录其需要透传的信息
		public virtual string ChannelName_DeviceId { get; } = "";

		public virtual string LanguageCode { get; }
		/// <summary>
		/// Queried again on every read rather than cached, so it reflects the current adapter
		/// state.
		/// </summary>
		public virtual bool IsNetworkReachability { get => NetworkInterface.GetIsNetworkAvailable(); }

		public CommonWrapper() { }

		public override string ToString()
		{
			// LanguageCode has no initializer, so on the base class it is null and concatenates as
			// empty text.
			return "渠道名_设备码" + ChannelName_DeviceId + "，设备码" + DeviceId + ",当前语言码" + LanguageCode;
		}

		public static CommonWrapper Wrapper
		{
			get
			{
				if (_wrapper == null)
				{
					LogHelper.Instance.LogError("访问CommonWrapper的时候没有设置Wrapper，请设置CommonWrapper");
					// The fallback instance keeps the property defaults, such as
					// "default_device_id", until SetWrapper with force replaces it.
					_wrapper = new CommonWrapper();
				}

				return _wrapper;
			}
		}

		public static void SetWrapper(CommonWrapper t, bool force = false)
		{
			if (_wrapper == null || force)
			{
				_wrapper = t;
			}
			else
			{
				LogHelper.Instance.LogError("请勿重复设置CommonWrapper，如果需要重置配置，请将force参数改为true强制设置");
			}
		}
	}
}
