/*
 * Compresses and decompresses byte arrays in the GZip format with .NET's GZipStream, staging data
 * in memory streams. Compress writes through a compressing stream into a buffer. Decompress reads
 * either the whole array or a given slice and copies the expanded bytes out.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace BraroNia.Utils

{
	public class Gzip : IZip
	{
		public byte[] Compress(byte[] data)
		{
			using (var os = new MemoryStream())
			{
				// The stream must be disposed before the buffer is read, so the final block and
				// footer are flushed.
				using (var compress = new GZipStream(os, CompressionMode.Compress))
				{
					compress.Write(data, 0, data.Length);
				}

				// MemoryStream.ToArray still works after the stream is closed by the GZipStream's
				// disposal.
				return os.ToArray();
			}
		}

		public byte[] Decompress(byte[] data)
		{
			using (var os = new MemoryStream(data))
			{
				using (var compress = new GZipStream(os, CompressionMode.Decompress))
				{
					using (var uo = new MemoryStream())
					{
						compress.CopyTo(uo);

						return uo.ToArray();
					}
				}
			}
		}

		public byte[] Decompress(byte[] data, int index, int count)
		{
			// Only the count bytes starting at index are read, so a GZip payload can sit inside a
			// larger buffer.
			using (var os = new MemoryStream(data, index, count))
			{
				using (var compress = new GZipStream(os, CompressionMode.Decompress))
				{
					using (var uo = new MemoryStream())
					{
						compress.CopyTo(uo);

						return uo.ToArray();
					}
				}
			}
		}
	}
}
