// Stand-in for the resource-stream step of the hidden-string tables of the assemblies that link this file: the tables are not in the sources, and nothing is decoded.
using System.IO;

internal static class HiddenResourceStream
{
	internal static Stream Open(Stream stream)
	{
		return stream;
	}

	internal static void Unpack(Stream source, Stream destination)
	{
		source.CopyTo(destination);
	}
}
