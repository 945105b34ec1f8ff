using System;
using System.Reflection;

internal sealed class StringTable {
    
    private delegate string StringDecoder(int key);
    
    private sealed class StringStore {
        
        private static readonly StringTable.StringDecoder Decoder = new StringDecoder(Decode);
        
        public static readonly StringStore Instance = new StringStore();
        
        private System.Collections.Generic.Dictionary<int, string> entries;
        
        private StringStore() {
            System.IO.Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            System.Int64 length = stream.Length;
            entries = new System.Collections.Generic.Dictionary<int, string>();
            while ((stream.Position < length)) {
                entries.Add((((int)(stream.Position)) 
                                + 67) ^ 11786, reader.ReadString());
            }
        }
        
        public string Lookup(int key) {
            return entries[key];
        }
    }
    
    public static string Get(int key) {
        return StringStore.Instance.Lookup(key);
    }
    
    public static string Decode(int key) {
        System.Char[] chars = "".ToCharArray();
        int index = chars.Length;
        while ((index -= 1) >= 0) {
            chars[index] = ((char)(chars[index] ^ 1552 >> 4 ^ 
                                           key));
        }
        return new String(chars);
    }
}
