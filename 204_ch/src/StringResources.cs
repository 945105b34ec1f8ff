/// <summary>
/// Returns strings by integer id from a dictionary built once, on first use, from an embedded
/// manifest resource. The nested table decodes the resource name through Decode, opens it with
/// HiddenResourceStream, and reads strings one after another, keying each by a value derived from
/// its starting offset.
/// </summary>
internal sealed class StringResources
{
    public static string Get(int id)
    {
        return StringResources.Table.Instance.Lookup(id);
    }
    public static string Decode(int key)
    {
        char[] chars = "àöëËÅ".ToCharArray();
        int index = chars.Length;
        // Walks index from the last character down to the first, rewriting each in place.
        while ((index = index - unchecked(~651177728 - -651177730)) >= ~unchecked(~461986166 - -461986166) >> 1)
        {
            chars[index] = (char)(chars[index] ^ unchecked(-(~285 >> 1)) ^ key);
        }
        return new string(chars);
    }

    private sealed class Table
    {
        private static readonly StringResources.NameDecoder Decoder;

        public static readonly StringResources.Table Instance;

        private System.Collections.Generic.Dictionary<int, string> entries;

        static Table()
        {
            Table.Decoder = new StringResources.NameDecoder(StringResources.Decode);
            // Decoder must be set first because the Table constructor uses it.
            Table.Instance = new Table();
        }

        private Table()
        {
            System.IO.Stream stream = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(Table.Decoder.Invoke(unchecked((440734255 ^ -12244123) - -452970166) >> 4)));
            long length = stream.Length;
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            this.entries = new System.Collections.Generic.Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Keys come from the position before each read; a repeated key makes Add throw.
                this.entries.Add(unchecked((int)stream.Position + ((~987056916 ^ -577962557) + -413550837) ^ -(-164687617 - -133378817 >> 6) >> 4), reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An unknown id throws KeyNotFoundException.
            return this.entries[id];
        }
    }

    private delegate string NameDecoder(int key);
}
