/// <summary>
/// Serves strings by integer key from a dictionary built once from an embedded resource. The nested
/// store's static constructor creates its single instance, which opens the manifest resource named
/// by the decoder, passes the stream through HiddenResourceStream.Open and reads strings until the
/// end.
/// </summary>
internal sealed class StringTable {
    public static string Get(int key) {
        return StringTable.Store.Instance.Lookup(key);
    }
    public static string Decode(int key) {
        char[] c = "".ToCharArray();
        int r = c.Length;
        while ((r = r - 1) >= 0) {
            // XOR with 109 and the key is its own inverse, so applying it twice with the same key
            // restores the input.
            c[r] = (char)(c[r] ^ 109 ^ key);
        }
        return new string(c);
    }
    public StringTable() {
    }
    private sealed class Store {
        private static readonly StringTable.DecodeHandler Decoder;
        public static readonly StringTable.Store Instance;
        private System.Collections.Generic.Dictionary<int, string> entries;
        static Store() {
            Decoder = new StringTable.DecodeHandler(StringTable.Decode);
            // Decoder must be assigned first, because the Store constructor invokes it.
            Instance = new StringTable.Store();
        }
        private Store() {
            System.IO.Stream c = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder.Invoke(0)));
            long r = c.Length;
            System.IO.BinaryReader u = new System.IO.BinaryReader(c);
            entries = new System.Collections.Generic.Dictionary<int, string>();
            while (c.Position < r) {
                // The key comes from the offset where the string starts, read before ReadString
                // advances it: offset 0 gives (0 + 89) ^ 19064 = 18977.
                entries.Add(((int)c.Position + 89) ^ 19064, u.ReadString());
            }
        }
        public string Lookup(int key) {
            // A key that matches no stored offset throws KeyNotFoundException.
            return entries[key];
        }
    }
    private delegate string DecodeHandler(int key);
}
