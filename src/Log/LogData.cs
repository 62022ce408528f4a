/*
 * Serializable record of one log entry: text, level, two tags, and a timestamp taken when it is
 * built.
 */
using System;
using BraroNia.Utils;

namespace BraroNia.Log

{
	[Serializable]
	public struct LogData
	{
		public LogType logType;
		public string Tag1;
		public int Tag2;
		public string data;
		public long UnixTick;

		public LogData(string data, LogType logType = LogType.Log, string Tag1 = "", int Tag2 = -1)
		{
			this.data = data;
			this.Tag1 = Tag1;
			this.Tag2 = Tag2;
			this.logType = logType;
			// Taken from local DateTime.Now at construction, not when the entry is written out.
			UnixTick = TimeUtil.Unix(DateTime.Now);
		}

		public override string ToString()
		{
			// Only the message text is returned; level, tags and time are left out.
			return data;
		}
	}
}
