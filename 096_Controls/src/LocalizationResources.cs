/// <summary>
/// Serves strings by integer id from a table built once from an embedded resource. The nested
/// table's static constructor sets the decoder and then creates the single instance, whose
/// constructor opens the resource named by the decoder, reads strings until the stream ends, and
/// keys each by its start offset.
/// </summary>
internal sealed class LocalizationResources {
    public static string GetString(int id) {
        return StringTable.Instance.Lookup(id);
    }
    public static string Decrypt(int key) {
        char[] array = "".ToCharArray();
        int num = array.Length;
        while ((num -= 1) >= 0) {
            // Walks from the last index down, XORing each char with 116 and the key.
            array[num] = (char)(array[num] ^ 116 ^ key);
        }
        return new string(array);
    }
    private delegate string StringDecoder(int key);
    private sealed class StringTable {
        private static readonly StringDecoder decoder;
        public static readonly StringTable Instance;
        private System.Collections.Generic.Dictionary<int, string> strings;
        static StringTable() {
            decoder = LocalizationResources.Decrypt;
            Instance = new StringTable();
        }
        private StringTable() {
            System.IO.Stream stream = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(decoder(0)));
            System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(stream);
            long length = stream.Length;
            strings = new System.Collections.Generic.Dictionary<int, string>();
            while (stream.Position < length) {
                // The position is read before ReadString, so the key comes from the offset where
                // the string starts. Because + binds tighter than ^, offset 0 gives (0 + 71) ^
                // 23568 = 23639.
                strings.Add((int)stream.Position + 71 ^ 23568, binaryReader.ReadString());
            }
        }
        public string Lookup(int id) {
            // An id that no string was stored under makes the indexer throw KeyNotFoundException.
            return strings[id];
        }
    }
}
