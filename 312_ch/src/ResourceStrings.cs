using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// Hands out embedded text entries by numeric key. The table is built on first use and reused for
/// every later lookup.
/// </summary>
internal sealed class ResourceStrings {
	private sealed class Table {
		private static readonly NameDecoder Decoder;

		public static readonly Table Instance;

		private Dictionary<int, string> entries;

		static Table() {
			Decoder = ResourceStrings.DecodeName;
			Instance = new Table();
		}

		private Table() {
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(679936)));
			long length = stream.Length;
			BinaryReader binaryReader = new BinaryReader(stream);
			entries = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// Each key comes from the entry's start offset: (offset + 54) ^ 24357. For
				// example, offset 0 gives 54 ^ 24357. Keys are unique because offsets only grow.
				entries.Add(((int)stream.Position + 54) ^ 24357, binaryReader.ReadString());
			}
		}

		public string Get(int key)
		{
			// An unknown key throws KeyNotFoundException.
			return entries[key];
		}
	}

	private delegate string NameDecoder(int key);

	public static string Get(int key)
	{
		return Table.Instance.Get(key);
	}

	public static string DecodeName(int key)
	{
		char[] array = "/\u00086\t'".ToCharArray();
		int num = array.Length;
		// Each char is XORed with 99 and the key.
		while (--num >= 0)
		{
			array[num] = (char)(array[num] ^ 99 ^ key);
		}
		return new string(array);
	}
}
