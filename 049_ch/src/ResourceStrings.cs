/*
 * Returns strings by integer id from a table built once from an embedded manifest resource. The
 * nested table's static constructor sets up the name decoder and then the single instance. That
 * instance reads the whole resource as consecutive length-prefixed strings, keying each by its
 * start position mixed with fixed constants.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
    public static string Get(int id)
    {
        return Table.Instance.Lookup(id);
    }

    public static string DecodeResourceName(int key)
    {
        char[] chars = "\u001B*%8>".ToCharArray();
        int index = chars.Length;
        // Walks the characters from last to first and XORs each with 104 and the key.
        while ((index = index - 1) >= 0)
        {
            chars[index] = (char)(chars[index] ^ 104 ^ key);
        }

        return new string(chars);
    }

    private sealed class Table
    {
        private static readonly NameDecoder s_nameDecoder;
        public static readonly Table Instance;

        private Dictionary<int, string> m_entries;

        static Table()
        {
            s_nameDecoder = new NameDecoder(DecodeResourceName);
            Instance = new Table();
        }

        private Table()
        {
            // The resource name is DecodeResourceName(0), called through the delegate.
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(s_nameDecoder.Invoke(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            m_entries = new Dictionary<int, string>();

            while (stream.Position < length)
            {
                // Each key comes from the position before ReadString advances it. The loop ends
                // once the whole stream has been read.
                m_entries.Add(unchecked(((int)stream.Position + ((-243784041 ^ -335445595) - 494511851)) ^ -((~509888311 ^ 509927580) >> 2)), reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An unknown id throws KeyNotFoundException.
            return m_entries[id];
        }
    }

    private delegate string NameDecoder(int key);
}
