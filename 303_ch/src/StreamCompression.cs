using System.IO;

internal static class StreamCompression
{
	public static void Decompress(Stream source, Stream destination)
	{
		MemoryStream memoryStream = new MemoryStream();
		MonoInitializationVector.Copy(source, memoryStream);
		byte[] data = global::ch.AlraBex.Lantaria.Compression.CompressionUtil.UnzipBytes(memoryStream.ToArray());
		destination.Write(data, 0, data.Length);
	}
}
