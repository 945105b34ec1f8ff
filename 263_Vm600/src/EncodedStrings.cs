/*
 * Returns strings by integer id from a table read out of an embedded resource whose name comes
 * from Decode(0). The nested Table is built once, by its static constructor, on the first call to
 * Get. It reads length-prefixed strings from the wrapped stream until the stream ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class EncodedStrings
{
	private delegate string NameDecoder(int key);

	private sealed class Table
	{
		public static readonly Table Instance;

		private Dictionary<int, string> _strings;

		private static readonly NameDecoder _resourceNameDecoder;

		private Table()
		{
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(_resourceNameDecoder(0)));
			long length = stream.Length;
			BinaryReader binaryReader = new BinaryReader(stream);
			_strings = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// Each key is the string's start offset plus 5, XORed with 23563, so a string
				// starting at offset 0 gets key 23566; ids passed to Get must match these offsets.
				_strings.Add(((int)stream.Position + 5) ^ 23563, binaryReader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			// An id that matches no stored offset makes the dictionary indexer throw
			// KeyNotFoundException.
			return _strings[id];
		}

		static Table()
		{
			_resourceNameDecoder = Decode;
			Instance = new Table();
		}
	}

	public static string Get(int id)
	{
		return Table.Instance.Lookup(id);
	}

	public static string Decode(int key)
	{
		char[] array = "êóãñ".ToCharArray();
		int num = array.Length;
		while (--num >= 0)
		{
			// Each character is XORed with both 0x89 and the key, so Decode(0) applies only the
			// 0x89 mask.
			array[num] = (char)(array[num] ^ 0x89 ^ key);
		}
		return new string(array);
	}
}
