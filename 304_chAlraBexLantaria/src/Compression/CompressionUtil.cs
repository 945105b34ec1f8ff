using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Compression;

/// <summary>
/// Utility to compress text to/from byte[].
/// </summary>
public static class CompressionUtil
{
	/// <summary>
	/// Encode to compressed binary.
	/// </summary>
	/// <param name="text">The text.</param>
	public static byte[] Zip(string text)
	{
		return Zip(Encoding.UTF8.GetBytes(text));
	}

	/// <summary>
	/// Encode to compressed binary.
	/// </summary>
	/// <param name="bytes">The bytes to compress.</param>
	/// <returns>Compressed bytes</returns>
	public static byte[] Zip(byte[] bytes)
	{
		using (var msi = new MemoryStream(bytes))
		using (var mso = new MemoryStream())
		{
			// The gzip stream must be disposed before ToArray so its trailer is flushed into mso.
			using (var gs = new GZipStream(mso, CompressionMode.Compress))
			{
				msi.CopyTo(gs);
			}

			return mso.ToArray();
		}
	}

	/// <summary>
	/// Decodes from compressed binary to text.
	/// </summary>
	public static string Unzip(this byte[] bytes)
	{
		// Assumes the bytes held UTF-8 text, matching Zip(string).
		return Encoding.UTF8.GetString(UnzipBytes(bytes).ToArray());
	}

	/// <summary>
	/// Decodes from compressed binary.
	/// </summary>
	public static byte[] UnzipBytes(byte[] bytes)
	{
		using (var msi = new MemoryStream(bytes))
		using (var mso = new MemoryStream())
		{
			// Input that is not gzip data throws from CopyTo.
			using (var gs = new GZipStream(msi, CompressionMode.Decompress))
			{
				gs.CopyTo(mso);
			}

			return mso.ToArray();
		}
	}
}
