// Stand-in for the resource-stream step of the hidden-string table: the table is not in the sources, and nothing is decoded.
using System.IO;

internal static class YXNGWIQMME
{
	internal static Stream HNKPDRSHZY(Stream stream)
	{
		return stream;
	}
}
