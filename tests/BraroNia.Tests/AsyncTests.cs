/*
 * Checks the Task extension helpers. A faulted fire-and-forget task hands its exact exception to
 * the callback. RunAndReturnMainThread yields the task's result, or on a fault passes the
 * exception to the handler and yields default(T).
 */
using System;
using System.Threading.Tasks;
using BraroNia.Utils;
using Xunit;

namespace BraroNia.Tests
{
	public class AsyncTests
	{
		[Fact]
		public async Task SafeFireAndForget_HandsFaultToOnException()
		{
			var fault = new TaskCompletionSource<Exception>();
			var boom = new InvalidOperationException("boom");

			Task.FromException(boom).SafeFireAndForget(false, e => fault.SetResult(e));

			// WaitAsync bounds the wait, so a callback that never fires fails the test instead of
			// hanging it.
			Assert.Same(boom, await fault.Task.WaitAsync(TimeSpan.FromSeconds(10)));
		}

		[Fact]
		public async Task RunAndReturnMainThread_ResultOrDefaultAfterOnException()
		{
			Assert.Equal(42, await Task.FromResult(42).RunAndReturnMainThread());

			Exception seen = null;
			var result = await Task.FromException<int>(new TimeoutException()).RunAndReturnMainThread(e => seen = e);

			Assert.Equal(0, result);
			Assert.IsType<TimeoutException>(seen);
		}
	}
}
