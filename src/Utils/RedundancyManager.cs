/*
 * Runs tagged actions and reruns them while they have retries left. AddAction registers an action
 * under its Tag and invokes it at once. SetCallback later removes the pending action with the same
 * tag and asks the callback whether to go again, re-adding whatever it returns. A separate
 * dictionary pools callbacks by tag through Store, Take, CleanUp and Clear.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BraroNia.Common;
using BraroNia.Data;
using BraroNia.Log;

namespace BraroNia.Utils
{
	public class NetReAction : IReAction
	{
		public string Tag { get; set; }

		public int MaxCount { get; set; }

		public int Count { get; set; }
		
		/// <summary>
		/// Private, so instances come only from Create.
		/// </summary>
		private NetReAction(){}

		public static NetReAction Create(string tag, int maxcount, int count ,Action func)
		{
			var action = new NetReAction();
			action.Tag = tag;
			action.MaxCount = maxcount;
			action.Count = count;
			action._action = func;
			return action;
		}

		public static void RunAction(string tag, int maxcount, int count,Action func)
		{
			var action = Create(tag, maxcount, count, func);
			RedundancyManager.Instance.AddAction(action);
		}

		private Action _action;

		public void Invoke()
		{
			_action.Invoke();
		}
	}

	public class NetReCallback : IReCallback
	{
		public string Tag { get; set; }
		
		public IReAction Callback(IReAction beforeAction)
		{
			if (beforeAction != null)
			{
				// Trace with Count 2: after the first run, two callbacks return the action with
				// Count 1 and then 0, and a third returns null, so the action runs three times.
				if (beforeAction.Count > 0)
				{
					beforeAction.Count--;
					return beforeAction;
				}
			}
			else
			{
				LogHelper.Instance.LogError($"NetReCallback {Tag} get null beforeAction");
			}

			return null;
		}
	}
	
	public class RedundancyManager : Singleton<RedundancyManager>, IRedundancyManager , IPool<IReCallback>
	{
		private ConcurrentDictionary<string,IReAction> iReActionDic = new ConcurrentDictionary<string, IReAction>();
		private ConcurrentDictionary<string,IReCallback> iReCallbackDic = new ConcurrentDictionary<string, IReCallback>();

		public void AddAction(IReAction action)
		{
			// A tag that is still pending rejects the new action, which is logged and not run.
			if (iReActionDic.TryAdd(action.Tag, action))
			{
				action.Invoke();
			}else
			{
				LogHelper.Instance.LogError($"fail add reaction tag: {action.Tag}");
			}
		}

		public void SetCallback(IReCallback callback)
		{
			if (iReActionDic.TryRemove(callback.Tag, out var data))
			{
				SolveCallback(callback, data);
			}else
			{
				LogHelper.Instance.LogError($"fail solve callback {callback.Tag}");
			}
			
		}

		void SolveCallback(IReCallback callback, IReAction data)
		{
			
			var tryAction = callback.Callback(data);
			
			if (tryAction != null)
			{
				AddAction(tryAction);
			}else
			{
				LogHelper.Instance.Log($"end action {callback.Tag}");
			}
		}

		public IReCallback Take(params object[] data)
		{
			// data[0] must be the tag string; an unknown tag returns null.
			var tag = data[0] as string;
			if (iReCallbackDic.TryGetValue(tag, out var reCallback))
			{
				return reCallback;
			}
			return null;
		}

		public IReCallback Store(params object[] data)
		{
			var reCallback = data[0] as IReCallback;
			// On a duplicate tag the existing entry stays, yet the argument is still returned.
			if (!iReCallbackDic.TryAdd(reCallback.Tag, reCallback))
			{
				LogHelper.Instance.LogError($"fail store IReCallback {reCallback.Tag}");
			}

			return reCallback;
		}

		public bool CleanUp(IReCallback reCallback, params object[] extra)
		{
			return iReCallbackDic.TryRemove(reCallback.Tag, out _);
		}

		public void Clear()
		{
			iReCallbackDic.Clear();
		}
	}
}
