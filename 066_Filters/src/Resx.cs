/*
 * Loads a table of strings once from an embedded resource and returns them by integer key. The
 * static constructor builds the resource name with Decode(0), then reads strings until the stream
 * ends. Each string is keyed by its start offset plus 17, XORed with 35066.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class Resx
{
	private delegate string StringDecoder(int id);

	private sealed class StringTable
	{
		private static readonly StringDecoder decoder;

		public static readonly StringTable Instance;

		private Dictionary<int, string> entries;

		static StringTable()
		{
			// This must be assigned before Instance, because the instance constructor calls
			// decoder.
			decoder = Decode;
			Instance = new StringTable();
		}

		private StringTable()
		{
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(decoder(0)));
			long length = stream.Length;
			BinaryReader binaryReader = new BinaryReader(stream);
			entries = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// The key uses the position before ReadString advances the stream. A repeated key
				// would make Add throw.
				entries.Add(((int)stream.Position + 17) ^ 35066, binaryReader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			// An unknown id throws KeyNotFoundException.
			return entries[id];
		}
	}

	public static string GetString(int id)
	{
		return StringTable.Instance.Lookup(id);
	}

	public static string Decode(int id)
	{
		char[] array = ";;\u001d7".ToCharArray();
		int num = array.Length;
		while (true)
		{
			num -= 1;
			if (num < 0)
			{
				break;
			}
			// Walks the characters from last to first, XORing each with 0x5C and with id.
			array[num] = (char)(array[num] ^ 0x5C ^ id);
		}
		return new string(array);
	}
}
