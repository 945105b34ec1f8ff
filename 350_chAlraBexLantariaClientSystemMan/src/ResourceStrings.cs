/*
 * Maps integer ids to strings read once from an embedded resource stream. Get forwards to one
 * StringTable, built in a static constructor, which opens the manifest resource named by
 * DecodeKey(0), reads every length-prefixed string in turn, and keys each by the stream offset
 * where it began.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
    public static string Get(int id)
    {
        return StringTable.Instance.Lookup(id);
    }

    public static string DecodeKey(int id)
    {
        char[] chars = "\u0006/7\u0014".ToCharArray();
        int index = chars.Length;
        while ((index = index - 1) >= 0)
        {
            // Each char is XORed with 92 and with id, walking from the last char to the first.
            chars[index] = (char)(chars[index] ^ 92 ^ id);
        }
        return new string(chars);
    }

    public ResourceStrings()
    {
    }

    private sealed class StringTable
    {
        private const int KeyOffset = 77;

        private const int KeyMask = 12444;

        private static readonly KeyDecoder Decoder;

        public static readonly StringTable Instance;

        private Dictionary<int, string> entries;

        static StringTable()
        {
            // Decoder must be assigned before Instance, because the instance constructor calls it.
            Decoder = new KeyDecoder(DecodeKey);
            Instance = new StringTable();
        }

        private StringTable()
        {
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder.Invoke(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            entries = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // The key comes from the offset before the read, so the first string gets (0 + 77)
                // ^ 12444 = 12497. Offsets only grow, so Add never meets a duplicate key.
                int key = ((int)stream.Position + KeyOffset) ^ KeyMask;
                entries.Add(key, reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An id with no entry throws KeyNotFoundException.
            return entries[id];
        }
    }

    private delegate string KeyDecoder(int id);
}
