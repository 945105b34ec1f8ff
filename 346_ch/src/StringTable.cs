/*
 * Maps integer ids to strings read from an embedded resource. The first Get call runs Table's
 * static constructor, which gets the resource name from Decode, opens that resource through
 * HiddenResourceStream and reads each length-prefixed string into a dictionary keyed by its
 * offset.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringTable
{
    public static string Get(int id)
    {
        return Table.Instance.Lookup(id);
    }

    public static string Decode(int key)
    {
        char[] chars = "".ToCharArray();
        int index = chars.Length;
        while (--index >= 0)
        {
            // Each char is XORed with both 96 and key, walking from the end to the start.
            chars[index] = (char)(chars[index] ^ 96 ^ key);
        }
        return new string(chars);
    }

    private sealed class Table
    {
        private static readonly KeyDecoder nameDecoder;

        public static readonly Table Instance;

        private Dictionary<int, string> entries;

        static Table()
        {
            nameDecoder = new KeyDecoder(Decode);
            Instance = new Table();
        }

        private Table()
        {
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(nameDecoder(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            entries = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // C# evaluates arguments left to right, so Position is read before ReadString
                // advances it; the string at offset 0 gets key (0 + 23) ^ 19460 = 19475.
                entries.Add(((int)stream.Position + 23) ^ 19460, reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An id with no entry throws KeyNotFoundException.
            return entries[id];
        }
    }

    private delegate string KeyDecoder(int key);
}
