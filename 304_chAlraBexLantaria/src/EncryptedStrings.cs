/*
 * Reads an embedded resource of length-prefixed strings into a table once, keyed by a value
 * derived from each string's stream offset, and returns strings by that key. The resource name
 * comes from an XOR of an embedded literal.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class EncryptedStrings
{
	private delegate string StringDecoder(int key);

	public static string Get(int id)
	{
		return StringTable.Instance.Lookup(id);
	}

	public static string Decrypt(int key)
	{
		char[] chars = "ó÷Çûñ".ToCharArray();
		int index = chars.Length;
		while (--index >= 0)
		{
			// Each char is XORed with 159 and the key, walking from the last index down to zero.
			chars[index] = (char)(chars[index] ^ 159 ^ key);
		}
		return new string(chars);
	}

	private sealed class StringTable
	{
		private static readonly StringDecoder Decoder = EncryptedStrings.Decrypt;

		public static readonly StringTable Instance = new StringTable();

		private Dictionary<int, string> strings;

		private StringTable()
		{
			Stream stream = ResourceStreamDecoder.Decode(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder.Invoke(0)));
			long length = stream.Length;
			BinaryReader binaryReader = new BinaryReader(stream);
			strings = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// The key is taken before reading, as offset plus 94 XORed with 29158; offset 0
				// gives 94 ^ 29158 = 29112.
				strings.Add(((int)stream.Position + 94) ^ 29158, binaryReader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			// Throws KeyNotFoundException for any id that is not one of those derived keys.
			return strings[id];
		}
	}
}
