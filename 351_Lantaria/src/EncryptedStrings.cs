/*
 * Maps numeric ids to strings kept in an embedded resource. The first GetString call builds the
 * single StringTable. It opens the resource named by Decode(0) through HiddenResourceStream and
 * reads every length-prefixed string in turn, filing each under a key derived from its start
 * offset. Later calls are plain dictionary lookups.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class EncryptedStrings
{
	public static string Decode(int key)
	{
		var cs = "%\u0003*$".ToCharArray();
		int i = cs.Length;
		while ((i = (i - (((((((-(((-1652409521) + 706373184) ^ -481948803)) + -97127016) ^ -715437401))))))) >= ((556860567) + -556860567))
		{
			cs[i] = (char)((((cs[i] ^ 109) ^ key)));
		}
		return new string(cs);
	}
	private delegate string StringDecoder(int key);

	public static string GetString(int id)
	{
		return StringTable.Instance.Lookup(id);
	}
	private sealed class StringTable
	{
		private static readonly StringDecoder _decoder = new StringDecoder((EncryptedStrings.Decode));

		public static readonly StringTable Instance = new StringTable();
		static StringTable()
		{
		}
		private Dictionary<int, string> _strings;
		private StringTable()
		{
			var stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(_decoder(0)));
			long length = stream.Length;
			BinaryReader reader = new BinaryReader(stream);
			_strings = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// The key is computed from Position before ReadString advances it, so callers' ids
				// must match these offsets exactly; an unknown id makes Lookup throw
				// KeyNotFoundException.
				_strings.Add(((int)stream.Position + 69) ^ 16052, reader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			return _strings[id];
		}
	}
}
