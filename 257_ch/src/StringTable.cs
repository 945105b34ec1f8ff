/*
 * Loads strings once from an embedded manifest resource and serves them by integer key. The
 * resource name is built at run time by XOR-ing characters, and the stream passes through
 * HiddenResourceStream.Open before its length-prefixed strings are read.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringTable
{
    public static string Get(int offset)
    {
        return Table.Instance.Lookup(offset);
    }

    public static string DecodeName(int key)
    {
        char[] chars = "\u00FC\u00FE\u00DB\u00FF\u00DD".ToCharArray();
        int x = chars.Length;
        // Walks the characters from last to first, XOR-ing each with 152 and the key.
        while ((x -= 1) >= 0)
        {
            chars[x] = (char)(chars[x] ^ 152 ^ key);
        }
        return new string(chars);
    }

    private delegate string NameDecoder(int key);

    private sealed class Table
    {
        private static readonly NameDecoder Decode;

        public static readonly Table Instance;

        private Dictionary<int, string> entries;

        static Table()
        {
            Decode = DecodeName;
            // Decode must be set first, because the constructor calls it.
            Instance = new Table();
        }

        private Table()
        {
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decode(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            entries = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Each key is the entry's starting position plus 86, XOR-ed with 29200; the first
                // entry, at position 0, gets 86 ^ 29200 = 29254.
                entries.Add(((int)stream.Position + 86) ^ 29200, reader.ReadString());
            }
        }

        public string Lookup(int offset)
        {
            // Any offset not made at load throws KeyNotFoundException.
            return entries[offset];
        }
    }
}
