namespace BraroNia.Utils

{
	/// <summary>
	/// url修整器
	/// </summary>
	public interface IUrlFix
	{
		/// <summary>
		/// Returns a possibly changed url, for example with its protocol swapped.
		/// </summary>
		Url FixUrl(Url url);
	}
}
