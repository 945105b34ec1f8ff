using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class BNONXNECAS
{
    public static string MTBFEEAPFQ(int index)
    { return StringTable.Instance.Get(index); }

    private delegate string NameDecoder(int key);

    private sealed class StringTable
    {
        /// <summary>
        /// Must stay above Instance: static fields initialise in textual order, and the constructor
        /// below calls this decoder.
        /// </summary>
        private static readonly NameDecoder resourceNameDecoder = new NameDecoder(MTBFEEAPFR);
        public static readonly StringTable Instance = new StringTable();
        private Dictionary<int, string> strings;

        /// <summary>
        /// The explicit static constructor makes the table load on first access rather than at an
        /// earlier point chosen by the runtime.
        /// </summary>
        static StringTable()
        {
        }
        private StringTable()
        {
            using (Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameDecoder(0))))
            {
                BinaryReader reader = new BinaryReader(stream);
                long length = stream.Length;
                strings = new Dictionary<int, string>();
                while (stream.Position < length)
                {
                    // The key comes from the byte offset before the read. Offset 0 gives
                    // (0+89)^12419 = 12506. A repeated key would make Add throw.
                    strings.Add(((int)(stream.Position) + 89) ^ 12419, reader.ReadString());
                }
            }
        }

        public string Get(int index)
        {
            // Throws KeyNotFoundException for any index that is not a key produced while loading.
            return strings[index];
        }
    }

    public static string MTBFEEAPFR(int key)
    {
        char[] chars = new char[] {(char)226, (char)202, (char)255, (char)230, (char)195};
        int position = chars.Length;
        while ((position -= 1) >= 0)
        {
            chars[position] = (char)(chars[position] ^ 142 ^ key);
        }
        return new string(chars);
    }
}
