/*
 * Singleton that forwards every ILog call to an agent set through Init, letting the host choose
 * where logs go. Before Init, or if Init got null, calls are dropped without error: void methods
 * do nothing, each Find method returns false with an empty array, and GetAllLog returns null.
 * Other helpers, such as CommonConfig and DataHelper, log through this instance, so their errors
 * are lost until an agent is set.
 */
using BraroNia.Common;

namespace BraroNia.Log

{
	public class LogHelper : Singleton<LogHelper>, ILog, InitEx<ILog>
	{
		private ILog _agent;
		public static bool IsShowLog;

		public bool IsInit { get; set; }

		/// <summary>
		/// Without force, only the first call takes effect.
		/// </summary>
		public void Init(ILog t, bool force = false)
		{
			if (!IsInit || force)
			{
				_agent = t;
				IsInit = true;
			}
			else
			{
				// Goes to the agent already set, since a refused call leaves it in place.
				LogError("请勿重复设置log代理，如果需要重置代理，请将force参数改为true强制设置，重置log代理可能造成当前日志数据丢失");
			}
		}

		public virtual void ShowLog(string log, LogType logType)
		{
			_agent?.ShowLog(log, logType);
		}

		public virtual void AddLog(object data, LogType logType, string tag1 = "", int tag2 = -1)
		{
			_agent?.AddLog(data, logType, tag1, tag2);
		}

		public virtual void ClearLog()
		{
			_agent?.ClearLog();
		}

		public virtual bool FindLog(string keyword, out string[] result)
		{
			if (_agent != null)
			{
				return _agent.FindLog(keyword, out result);
			}
			else
			{
				// Callers get a non-null empty array, so they can iterate without a null check.
				result = new string[0];
				return false;
			}
		}

		public virtual bool FindTagLog(string tag, out string[] result)
		{
			if (_agent != null)
			{
				return _agent.FindTagLog(tag, out result);
			}
			else
			{
				result = new string[0];
				return false;
			}
		}

		public virtual bool FindTagLog(int tag, out string[] result)
		{
			if (_agent != null)
			{
				return _agent.FindTagLog(tag, out result);
			}
			else
			{
				result = new string[0];
				return false;
			}
		}

		public virtual string[] GetAllLog()
		{
			// Unlike the Find methods, this returns null when no agent is set.
			return _agent?.GetAllLog();
		}

		public virtual void Log(object data)
		{
			_agent?.Log(data);
		}

		public virtual void Log(object data, string tag)
		{
			_agent?.Log(data, tag);
		}

		public virtual void Log(object data, int tag)
		{
			_agent?.Log(data, tag);
		}

		public virtual void LogError(object message)
		{
			_agent?.LogError(message);
		}

		public virtual void LogError(object message, string tag)
		{
			_agent?.LogError(message, tag);
		}

		public virtual void LogError(object message, int tag)
		{
			_agent?.LogError(message, tag);
		}

		public virtual void LogWarning(object message)
		{
			_agent?.LogWarning(message);
		}

		public virtual void LogWarning(object message, string tag)
		{
			_agent?.LogWarning(message, tag);
		}

		public virtual void LogWarning(object message, int tag)
		{
			_agent?.LogWarning(message, tag);
		}

		public virtual void ReadLog(string data)
		{
			_agent?.ReadLog(data);
		}
	}
}
