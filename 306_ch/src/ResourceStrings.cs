/*
 * Loads strings from an embedded assembly resource once and returns them by integer id. The
 * resource name comes from XOR-transforming a fixed character array, and each string is keyed by
 * its byte position in the stream.
 */
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using System;
using System.Linq;
using System.Text;
internal sealed class ResourceStrings
{
    private delegate String NameDecoder(Int32 key);



    public static String Get(Int32 id)
    {
        return StringTable.Instance.Lookup(id);
    }

    public static String DecodeName(Int32 key)
    {
        Char[] chars = "\0\u0001\u00156".ToCharArray();
        Int32 index = chars.Length;
        while ((index = (index - 1)) >= 0)
        {
            chars[index] = (Char)(chars[index] ^ 115 ^ key);
        }
        return new String(chars);
    }

    private sealed class StringTable
    {
        /// <summary>
        /// Declared before Instance, so it is already set when the constructor runs during static
        /// initialization.
        /// </summary>
        private static readonly ResourceStrings.NameDecoder Decoder = new ResourceStrings.NameDecoder(ResourceStrings.DecodeName);

        public static readonly ResourceStrings.StringTable Instance = new ResourceStrings.StringTable();

        private Dictionary<Int32, string> entries;

        private StringTable()
        {
            String resourceName = Decoder(0);
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName));
            Int64 length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            this.entries = new Dictionary<Int32, string>();
            while (stream.Position < length)
            {
                // The key is the position before reading, plus 9, XORed with 35313; the first
                // string, at position 0, gets 9 ^ 35313 = 35320.
                this.entries.Add(((Int32)stream.Position + 9) ^ 35313, reader.ReadString());
            }
        }

        public String Lookup(Int32 id)
        {
            // An id with no entry throws KeyNotFoundException.
            return this.entries[id];
        }
    }
}
