using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed partial class ResourceStrings
{
	private delegate string StringDecoder(int key);

	private sealed class StringTable
	{
		private readonly Dictionary<int, string> entries;

		private static readonly StringDecoder resourceNameDecoder;

		public static readonly StringTable Instance;

		static StringTable()
		{
			// Must be assigned before Instance, because the constructor calls it.
			resourceNameDecoder = Decode;
			Instance = new StringTable();
		}

		private StringTable()
		{
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameDecoder(0)));
			BinaryReader binaryReader = new BinaryReader(stream);
			long length = stream.Length;
			entries = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// The id is the entry's start offset plus 5, XOR 6883; the first entry, at offset
				// 0, gets 6886.
				entries.Add(((int)stream.Position + 5) ^ 6883, binaryReader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			return entries[id];
		}
	}
}
