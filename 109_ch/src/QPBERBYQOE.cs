/*
 * Serves numbered strings from an embedded resource: Get asks the single ResourceStrings instance,
 * which reads every length-prefixed string of the stream into a dictionary once. The resource name
 * comes from Decode, so the static constructor sets the decoder before building the instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringTable
{
	public static string Get(int id)
	{
		return ResourceStrings.Instance.Lookup(id);
	}
	public static string Decode(int id)
	{
		checked
		{
			char[] array = "".ToCharArray();
			int num = array.Length;
			while ((num -= 32 >> 5) >= 0)
			{
				array[num] = unchecked((char)(array[num] ^ 124 ^ id));
			}
			return new string(array);
		}
	}
}
file sealed class ResourceStrings
{
	private static readonly StringDecoder s_decoder;
	public static readonly ResourceStrings Instance;
	private Dictionary<int, string> m_strings;
	static ResourceStrings()
	{
		s_decoder = StringTable.Decode;
		Instance = new ResourceStrings();
	}
	private ResourceStrings()
	{
		checked
		{
			using Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(s_decoder.Invoke(0)));
			long length = stream.Length;
			BinaryReader binaryReader = new BinaryReader(stream);
			m_strings = new Dictionary<int, string>();
			while (stream.Position < length)
			{
				// Key is the position before the string plus 5, XOR 27134, e.g. position 0 gives
				// 27131; Lookup throws for any other id.
				m_strings.Add(((int)stream.Position + 5) ^ 27134, binaryReader.ReadString());
			}
		}
	}
	public string Lookup(int id)
	{
		return m_strings[id];
	}
}
file delegate string StringDecoder(int id);
