/*
 * Loads a string table once, from an embedded manifest resource, and returns entries by integer
 * id. The resource name comes from XOR-ing a fixed character array with a key, and the stream is
 * opened through HiddenResourceStream.Open and read as consecutive length-prefixed strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
	private delegate string ResourceNameDecoder(int key);

	private sealed class Table
	{
		private static readonly ResourceNameDecoder Decoder = DecodeResourceName;

		public static readonly Table Instance = new Table();

		private Dictionary<int, string> strings;

		public string Get(int id)
		{
			// An id that matches no string's derived key throws KeyNotFoundException.
			return strings[id];
		}

		private Table()
		{
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
			BinaryReader binaryReader = new BinaryReader(stream);
			long length = stream.Length;
			strings = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// The key is the string's starting byte offset plus 76, XOR-ed with 17029, so
				// callers must pass that derived value.
				strings.Add(((int)stream.Position + 76) ^ 17029, binaryReader.ReadString());
			}
		}
	}

	public static string Get(int id)
	{
		return Table.Instance.Get(id);
	}

	public static string DecodeResourceName(int key)
	{
		char[] array = "\u0001\u001d\f7".ToCharArray();
		int i = array.Length;
		while (--i >= 0)
		{
			array[i] = (char)(array[i] ^ 103 ^ key);
		}
		return new string(array);
	}
}
