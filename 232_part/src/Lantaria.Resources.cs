/*
 * Loads one manifest resource, read through HiddenResourceStream, into a table of strings keyed by
 * each string's stream offset, and answers lookups by integer id. The resource name is rebuilt at
 * runtime by XORing a character array, and the table is built once, by the lazily created
 * singleton.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

internal sealed class EncryptedStrings
{
	private sealed class StringStore
	{
		private static readonly ResourceNameDecoder NameDecoder;

		public static readonly StringStore Instance;

		private Dictionary<int, string> strings;

		static StringStore()
		{
			NameDecoder = DecodeResourceName;
			// NameDecoder must be set before this line, since the constructor calls it.
			Instance = new StringStore();
		}

		private StringStore()
		{
			Stream ms = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(NameDecoder(0)));
			long length = ms.Length;
			BinaryReader binaryReader = new BinaryReader(ms);
			strings = new Dictionary<int, string>();
			while (ms.Position < length)
			{
				// The key comes from the offset before reading, so offset 0 gives (0 + 89) ^
				// 0x1AFF = 6822.
				strings.Add(((int)ms.Position + 89) ^ 0x1AFF, binaryReader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			// An id that matches no offset throws KeyNotFoundException.
			return strings[id];
		}
	}

	private delegate string ResourceNameDecoder(int key);

	public static string Get(int id)
	{
		return StringStore.Instance.Lookup(id);
	}

	public static string DecodeResourceName(int key)
	{
		char[] array = "Ïùïûð".ToCharArray();
		int num = array.Length;
		while ((num -= 1) >= 0)
		{
			// With key 0, each character is XORed only with 0x9C.
			array[num] = (char)(array[num] ^ 0x9C ^ key);
		}
		return new string(array);
	}
}
