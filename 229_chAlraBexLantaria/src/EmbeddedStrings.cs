/*
 * Loads a table of strings once, on first use, from an embedded resource whose name Decode
 * produces, then serves them by integer id through Get.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class EmbeddedStrings
{
	private delegate string StringDecoder(int key);

	private sealed class Table
	{
		private static readonly StringDecoder ResourceNameDecoder;

		public static readonly Table Instance;

		private Dictionary<int, string> entries;

		static Table()
		{
			// Must be assigned before Instance, because the Table constructor calls this delegate
			// to name the resource.
			ResourceNameDecoder = Decode;
			Instance = new Table();
		}

		private Table()
		{
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceNameDecoder(0)));
			long length = stream.Length;
			BinaryReader reader = new BinaryReader(stream);
			entries = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// Each key comes from the string's byte offset, so an entry at offset 0 gets (0 +
				// 70) ^ 5075 = 5013.
				entries.Add(((int)stream.Position + 70) ^ 5075, reader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			// An id with no entry throws KeyNotFoundException.
			return entries[id];
		}
	}

	public static string Get(int id)
	{
		return Table.Instance.Lookup(id);
	}

	public static string Decode(int key)
	{
		char[] obj = "\n&$\u000B\u000C".ToCharArray();
		int num = obj.Length;
		while (--num >= 0)
		{
			// Each character is XORed with 92 and then with key.
			obj[num] = (char)(obj[num] ^ 92 ^ key);
		}
		return new string(obj);
	}
}
