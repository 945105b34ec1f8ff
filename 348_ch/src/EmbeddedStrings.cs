/*
 * Returns strings by integer id from a table built once from an embedded resource stream. The
 * table's constructor gets the resource name from DecodeResourceName, opens the stream through
 * HiddenResourceStream, and keys each string by its starting offset.
 */
using System.Collections.Generic;

internal sealed class EmbeddedStrings
{
    public static string Get(int id)
    {
        return StringTable.Instance.Lookup(id);
    }

    public static string DecodeResourceName(int key)
    {
        char[] chars = "0/6\u000E".ToCharArray();
        int index = chars.Length;
        while (--index >= 0)
        {
            // Each char is XORed with 90 and the key, so applying the same key twice restores the
            // input.
            chars[index] = (char)(chars[index] ^ 90 ^ key);
        }

        return new string(chars);
    }

    private delegate string NameDecoder(int key);

    private sealed class StringTable
    {
        private static readonly NameDecoder nameDecoder = new NameDecoder(EmbeddedStrings.DecodeResourceName);
        public static readonly StringTable Instance = new StringTable();
        private Dictionary<int, string> strings;

        static StringTable()
        {
        }

        private StringTable()
        {
            System.IO.Stream stream = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(nameDecoder(0)));
            long length = stream.Length;
            System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(stream);
            strings = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Position is read before ReadString, so the key comes from the string's start
                // offset; offset 0 gives (0+62)^9190 = 9176.
                strings.Add(unchecked(((int)stream.Position + 62) ^ 9190), binaryReader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An id with no entry throws KeyNotFoundException.
            return strings[id];
        }
    }
}
