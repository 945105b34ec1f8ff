/*
 * Serves strings by integer key from a table read out of an embedded resource on first use. The
 * resource name comes from XOR-transforming a character literal, and each string's key is derived
 * from its position in the stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringTable {
	public static string Get(int key) => Table.Instance.Lookup(key);

	public static string Decode(int key) {
		char[] chars = "ñÛùþß".ToCharArray();
		int index = chars.Length;
		while((index = index - 1) >= 0) {
			// Each character is XORed with 149 and the key, so key 0 applies only the 149 mask.
			chars[index] = (char)(chars[index] ^ 149 ^ key);
		}
		return new string(chars);
	}

	private delegate string Decoder(int key);

	private sealed class Table {
		private static readonly Decoder decode = StringTable.Decode;
		public static readonly Table Instance = new();
		private Dictionary<int, string> entries;

		private Table() {
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(decode(0)));
			BinaryReader reader = new BinaryReader(stream);
			long length = stream.Length;
			this.entries = new Dictionary<int, string>();
			while(stream.Position < length) {
				// The key is the entry's starting byte offset plus 11, XORed with 37299; an entry
				// at offset 0 gets 11 ^ 37299 = 37304.
				this.entries.Add(((int)stream.Position + 11) ^ 37299, reader.ReadString());
			}
		}

		/// <summary>
		/// An unknown key throws KeyNotFoundException.
		/// </summary>
		public string Lookup(int key) => this.entries[key];
	}
}
