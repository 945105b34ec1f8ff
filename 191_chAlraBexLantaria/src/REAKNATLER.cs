// Stand-in for the decompression step of the resource-stream decoder: the step is not in the sources, and nothing is decompressed.
using System.IO;

internal static class REAKNATLER
{
	internal static void YAAPUUASDJ(Stream input, Stream output)
	{
		ResourceStreamDecoder.CopyStream(input, output);
	}
}
