/*
 * Keeps one stored SynchronizationContext and provides Task extensions that await with an optional
 * exception callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BraroNia.Utils
{
    public static class AsyncUtil
    {
        private static SynchronizationContext context;

        /// <summary>
        /// Must run before RunAndReturnMainThread, which installs whatever context is stored here,
        /// or null if this was never called.
        /// </summary>
        public static void SetMainContent(SynchronizationContext context)
        {
            AsyncUtil.context = context;
        }

        public static async void SafeFireAndForget(this Task task, bool continueOnCapturedContext = true, Action<Exception> onException = null)
        {
            try
            {
                await task.ConfigureAwait(continueOnCapturedContext);
            }
            catch (Exception ex) when (onException != null)
            {
                onException(ex);
            }
        }

        public static async Task<T> RunAndReturnMainThread<T>(this Task<T> task, Action<Exception> onException = null)
        {
            try
            {
                // Installing the stored context on the calling thread lets ConfigureAwait(true)
                // resume there. If onException is null, the filter fails and the exception
                // propagates; otherwise the handler runs and default(T) is returned.
                SynchronizationContext.SetSynchronizationContext(context);
                return await task.ConfigureAwait(true);
            }
            catch (Exception ex) when (onException != null)
            {
                onException(ex);
            }

            return default;
        }
    }
}
