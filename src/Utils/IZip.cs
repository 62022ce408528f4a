namespace BraroNia.Utils

{
	/// <summary>
	/// Declares compression and decompression of whole byte arrays or of a slice.
	/// </summary>
	public interface IZip
	{
		byte[] Compress(byte[] data);

		byte[] Decompress(byte[] data);

		byte[] Decompress(byte[] data, int index, int count);
	}
}
