/*
 * Singleton compression facade that starts with a Gzip implementation and forwards each call to
 * whatever IZip is currently injected. Inject can swap in another algorithm at any time. If null
 * is injected, each method logs an error and returns null instead of throwing, so callers must
 * check the result.
 */
using BraroNia.Common;
using BraroNia.Log;

namespace BraroNia.Utils
{
	public class ZipHelper : Singleton<ZipHelper>, IZip, Inject<IZip>
	{
		private IZip zip;

		/// <summary>
		/// Protected, yet Singleton creates it through Activator with non-public access, so
		/// Instance works without any setup.
		/// </summary>
		protected ZipHelper()
		{
			Inject(new Gzip());
		}

		public virtual byte[] Compress(byte[] data)
		{
			if (zip != null)
			{
				return zip.Compress(data);
			}
			else
			{
				LogHelper.Instance.LogError("Compress fail, zip is null");
				return null;
			}
		}


		public virtual byte[] Decompress(byte[] data)
		{
			if (zip != null)
			{
				return zip.Decompress(data);
			}
			else
			{
				LogHelper.Instance.LogError("Compress fail, zip is null");
				return null;
			}
		}

		public byte[] Decompress(byte[] data, int index, int count)
		{
			if (zip != null)
			{
				return zip.Decompress(data, index, count);
			}
			else
			{
				LogHelper.Instance.LogError("Compress fail, zip is null");
				return null;
			}
		}

		public void Inject(IZip t)
		{
			zip = t;
		}
	}
}
