/*
 * Passes main-thread and background-thread work to an injected ILoom; before Inject runs, the
 * null-conditional calls drop the action without running it.
 */
using System;
using BraroNia.Common;
using BraroNia.Data;
using BraroNia.Log;

namespace BraroNia.Utils
{
	/// <summary>
	/// 回到主线程和执行原始线程的工具
	/// </summary>
	public class LoomHelper : ILoom, Inject<ILoom>
	{
		private ILoom _iLoom;
		public void RunOnMainThread(Action action, float delayTime = 0)
		{
			_iLoom?.RunOnMainThread(action, delayTime);
		}
		public void RunAsyncThread(Action action)
		{
			_iLoom?.RunAsyncThread(action);
		}
		
		
		public void Inject(ILoom t)
		{
			_iLoom = t;
		}
	}
}
