/*
 * Severity levels a log entry carries, from plain log to error.
 */
namespace BraroNia.Log

{
	public enum LogType
	{
		Log,
		Warning,
		Error,
	}
}
