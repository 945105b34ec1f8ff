using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

internal sealed class ResourceStrings
{
    public static string Get(int id)
    {
        return ResourceStrings.Store.Instance.Lookup(id);
    }


    public static string DecodeName(int key)
    {
        char[] chars = new char[] { '*', '\x17', '&', '\x1B', '.' };
        int index = chars.Length;
        while ((index = index - 1) >= 0)
        {
            int current = key;
            chars[index] = (char)(chars[index] ^
                                  97 ^ current);
        }

        return new string(chars);
    }

    private sealed class Store
    {
        private static readonly StringDecoder Decoder = new StringDecoder(DecodeName);

        public static readonly Store Instance = new Store();

        private Dictionary<int, string> table;

        private Store()
        {
            var stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(Decoder(0)));

            var reader = new System.IO.BinaryReader(stream);

            long length = stream.Length;
            this.table = new Dictionary<int, string>();
            while ((stream.Position < length))
                this.table.Add(((int)stream.Position + 99) ^ 35183,
                    reader.ReadString());
        }

        public string Lookup(int id)
        {
            return this.table[id];
        }
    }

    private delegate string StringDecoder(int key);
}
