/*
 * Pins the set-once rule shared by CommonConfig and CommonWrapper. Before anything is set, the
 * getter returns a default instance. A second plain SetConfig or SetWrapper is ignored, and
 * passing true replaces the current value. Each test starts with a forced set so state left by
 * other tests cannot leak in.
 */
using BraroNia.Common;
using Xunit;

namespace BraroNia.Tests
{
	public class ConfigTests
	{
		class NamedWrapper : CommonWrapper
		{
			public override string DeviceId => "device-7";
		}

		[Fact]
		public void SetConfig_ThenConfigReturnsIt()
		{
			var config = new CommonConfig { GameName = "braronia", UseHttps = true };
			CommonConfig.SetConfig(config, true);

			Assert.Same(config, CommonConfig.Config);
		}

		[Fact]
		public void Config_DefaultBeforeSet_RepeatRefused_ForceReplaces()
		{
			// Forcing null returns to the unset state, so the getter then falls back to its
			// default instance.
			CommonConfig.SetConfig(null, true);
			var fallback = CommonConfig.Config;
			Assert.Equal("", fallback.GameName);
			Assert.False(fallback.UseHttps);
			Assert.Empty(fallback.DefaultLoginIPs);

			var second = new CommonConfig { GameName = "second" };
			CommonConfig.SetConfig(second);
			Assert.Same(fallback, CommonConfig.Config);

			CommonConfig.SetConfig(second, true);
			Assert.Same(second, CommonConfig.Config);
		}

		[Fact]
		public void Wrapper_DefaultBeforeSet_RepeatRefused_ForceReplaces()
		{
			CommonWrapper.SetWrapper(null, true);
			var fallback = CommonWrapper.Wrapper;
			Assert.Equal("default_device_id", fallback.DeviceId);

			var named = new NamedWrapper();
			CommonWrapper.SetWrapper(named);
			Assert.Same(fallback, CommonWrapper.Wrapper);

			CommonWrapper.SetWrapper(named, true);
			Assert.Equal("device-7", CommonWrapper.Wrapper.DeviceId);
		}
	}
}
