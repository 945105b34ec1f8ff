using System.IO;

namespace ch.AlraBex.Lantaria
{
	internal partial class PortableDataDecoder
	{
		public static void Decompress(Stream source, Stream destination)
		{
			MemoryStream memoryStream = new MemoryStream();
			CopyStream(source, memoryStream);
			byte[] data = global::ch.AlraBex.Lantaria.Compression.CompressionUtil.UnzipBytes(memoryStream.ToArray());
			destination.Write(data, 0, data.Length);
		}
	}
}
