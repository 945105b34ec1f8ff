using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class BIOKSWLYSQ
{
    private sealed class StringTable
	{
		private static readonly StringDecoder resourceNameDecoder;

		public static readonly StringTable Instance;

		private Dictionary<int, string> strings;

		static StringTable()
		{
			// Assigned before Instance because the constructor below calls this decoder; swapping
			// the two lines would pass null.
			resourceNameDecoder = LWXYVXEFXZ;
			Instance = new StringTable();
		}

		private StringTable()
		{
			Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameDecoder(0)));
			long length = stream.Length;
			BinaryReader binaryReader = new BinaryReader(stream);
			strings = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// Key is the string's byte offset in the stream, transformed: offset 0 gives
				// (0+83)^18079 = 18124. Add throws on a duplicate key.
				strings.Add(((int)stream.Position + 83) ^ 18079, binaryReader.ReadString());
			}
		}

		public string LWXYVXEFXY(int id)
		{
			// An unknown id throws KeyNotFoundException.
			return strings[id];
		}
	}

	private delegate string StringDecoder(int id);

	public static string LWXYVXEFXY(int id)
	{
		return StringTable.Instance.LWXYVXEFXY(id);
	}

	public static string LWXYVXEFXZ(int id)
	{
		char[] array = "ìØíÍû".ToCharArray();
		for (int num = array.Length - 1; num >= 0; num--)
		{
			array[num] = (char)(array[num] ^ 143 ^ id);
		}
		return new string(array);
	}
}
