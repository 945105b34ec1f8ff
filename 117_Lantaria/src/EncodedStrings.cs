/*
 * Looks up strings by integer key in a table built once from an embedded resource. The resource
 * name is rebuilt by XOR-ing each character of a literal with 155 and the key. The nested table's
 * static constructor sets up that decoder and then creates the single instance, which reads
 * length-prefixed strings until the stream ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

internal sealed class EncodedStrings {
	public static string GetString(int key) {
		return StringTable.Instance.Get(key);
	}

	public static string DecodeResourceName(int key) {
		char[] chars = "Â÷ÂËÏ".ToCharArray();
		int index = chars.Length;
		while ((index -= 1) >= 0) {
			chars[index] = (char)(chars[index] ^ 155 ^ key);
		}

		return new string(chars);
	}
	private delegate string ResourceNameDecoder(int key);
	private sealed class StringTable {
		static StringTable() {
			// The decoder must be assigned before the instance is created, because the private
			// constructor calls it.
			resourceNameDecoder = new ResourceNameDecoder(EncodedStrings.DecodeResourceName);
			Instance = new StringTable();
		}

		private StringTable() {
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameDecoder(0)));
			BinaryReader reader = new BinaryReader(stream);
			long length = stream.Length;
			this.strings = new Dictionary<int, string>();
			while (stream.Position < length) {
				// Operator precedence makes the key (position + 40) ^ 36558, taken before each
				// read; the first string, at position 0, gets key 40 ^ 36558 = 36582.
				strings.Add((int)stream.Position + 40 ^ 36558, reader.ReadString());
			}
		}

		public string Get(int key) {
			// A key with no entry throws KeyNotFoundException.
			return strings[key];
		}

		private Dictionary<int, string> strings;
		public static readonly StringTable Instance;
		private static readonly ResourceNameDecoder resourceNameDecoder;
	}
}
