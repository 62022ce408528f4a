/*
 * Units of time, with Invalid first so the default value means no unit.
 */
namespace BraroNia.Utils

{
	/// <summary>
	/// 时间单位
	/// </summary>
	public enum TimeUnit
	{
		Invalid,
		Millsecond,
		Second,
		Minute,
		Hour,
		Day,
		Week,
		Month,
		Year,
	}
}
