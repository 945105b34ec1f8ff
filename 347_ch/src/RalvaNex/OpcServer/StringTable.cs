/*
 * Reads every length-prefixed string from an embedded resource into a dictionary once, when the
 * nested table is first built, then serves them by integer key. The resource name comes from
 * DecodeName(0), and HiddenResourceStream.Open wraps the manifest stream before reading. Each
 * string's key is derived from the byte offset where it starts.
 */
#pragma warning disable
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace RalvaNex.OpcServer;
internal sealed class StringTable
{
    private delegate string NameDecoder(int key);

    private sealed class Table
    {
        private static readonly NameDecoder decodeName;
        public static readonly Table Instance;

        private Dictionary<int, string> entries;

        static Table()
        {
            decodeName = DecodeName;
            Instance = new Table();
        }

        private Table()
        {
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(decodeName(0)));
            long length = stream.Length;
            BinaryReader binaryReader = new BinaryReader(stream);
            entries = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Position is read before ReadString advances it, so the string at offset 0 gets
                // key (0 + 38) ^ 19084 = 19114.
                entries.Add(((int)stream.Position + 38) ^ 19084, binaryReader.ReadString());
            }
        }

        public string Get(int key)
        {
            // The dictionary indexer throws KeyNotFoundException when no string started at the
            // matching offset.
            return entries[key];
        }
    }

    public static string GetString(int key)
    {
        return Table.Instance.Get(key);
    }

    public static string DecodeName(int key)
    {
        char[] array = "3\u0013-?)".ToCharArray();
        for (int i = array.Length - 1; i >= 0; i--)
        {
            array[i] = (char)(array[i] ^ 89 ^ key);
        }
        return new string(array);
    }
}
