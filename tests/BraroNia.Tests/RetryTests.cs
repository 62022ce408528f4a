/*
 * Tests NetReAction together with RedundancyManager. RunAction runs the action at once and
 * registers it under a tag. Each SetCallback with that tag reruns the action while its remaining
 * count allows. A second pending action with the same tag is refused. Store, Take, CleanUp and
 * Clear manage the stored callbacks by tag.
 */
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class RetryTests
	{
		[Fact]
		public void RunAction_RunsAtOnce_CallbackRerunsWhileCountAboveZero()
		{
			var runs = 0;
			// Traced: runs is 1 right away, 3 after two callbacks, and still 3 after two more.
			NetReAction.RunAction("retry-login", 5, 2, () => runs++);
			Assert.Equal(1, runs);

			var callback = new NetReCallback { Tag = "retry-login" };
			RedundancyManager.Instance.SetCallback(callback);
			RedundancyManager.Instance.SetCallback(callback);
			Assert.Equal(3, runs);

			// Count 用尽后结束，之后的回调找不到动作
			RedundancyManager.Instance.SetCallback(callback);
			RedundancyManager.Instance.SetCallback(callback);
			Assert.Equal(3, runs);
		}

		[Fact]
		public void SecondPendingActionOfSameTag_IsRefused()
		{
			var first = 0;
			var second = 0;
			NetReAction.RunAction("retry-pending", 1, 0, () => first++);
			NetReAction.RunAction("retry-pending", 1, 0, () => second++);
			Assert.Equal(0, second);

			RedundancyManager.Instance.SetCallback(new NetReCallback { Tag = "retry-pending" });
			NetReAction.RunAction("retry-pending", 1, 0, () => second++);
			Assert.Equal(1, second);
			Assert.Equal(1, first);
		}

		[Fact]
		public void Callbacks_StoreTakeCleanUpClearByTag()
		{
			var manager = RedundancyManager.Instance;
			var stored = new NetReCallback { Tag = "pool-a" };
			var duplicate = new NetReCallback { Tag = "pool-a" };

			Assert.Same(stored, manager.Store(stored));
			// Store returns the object it was given even when the tag is taken, but Take still
			// yields the first one stored.
			Assert.Same(duplicate, manager.Store(duplicate));
			Assert.Same(stored, manager.Take("pool-a"));
			Assert.Null(manager.Take("pool-b"));

			Assert.True(manager.CleanUp(stored));
			// CleanUp returns false once the callback is no longer stored.
			Assert.False(manager.CleanUp(stored));
			Assert.Null(manager.Take("pool-a"));

			manager.Store(new NetReCallback { Tag = "pool-b" });
			manager.Clear();
			Assert.Null(manager.Take("pool-b"));
		}
	}
}
