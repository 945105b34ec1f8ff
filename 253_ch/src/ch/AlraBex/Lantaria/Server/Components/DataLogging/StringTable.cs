/*
 * Loads a string table from an embedded assembly resource once, on first use, and serves its
 * entries by integer key. The nested store's static constructor assigns the name decoder before it
 * creates the single instance, because the instance constructor needs the decoder to find the
 * resource.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Server.Components.DataLogging
{
    internal sealed class StringTable
    {
        private delegate string StringDecoder(int index);

        private sealed class StringStore
        {
            public static readonly StringStore Instance;

            private static readonly StringDecoder Decoder;

            private Dictionary<int, string> strings;

            static StringStore()
            {
                Decoder = StringTable.DecodeResourceName;
                Instance = new StringStore();
            }

            private StringStore()
            {
                Stream manifestResourceStream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
                BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
                long length = manifestResourceStream.Length;
                strings = new Dictionary<int, string>();
                while (manifestResourceStream.Position < length)
                {
                    // Each key is the stream offset where the string starts, plus 75, XORed with
                    // 30634; for offset 0 that gives 75 ^ 30634 = 30689. Offsets strictly
                    // increase, so Add never sees a duplicate key.
                    strings.Add(((int)manifestResourceStream.Position + 75) ^ 30634, binaryReader.ReadString());
                }
            }

            public string Get(int index)
            {
                // An unknown key throws KeyNotFoundException.
                return strings[index];
            }
        }

        public static string GetString(int index)
        {
            return StringStore.Instance.Get(index);
        }

        public static string DecodeResourceName(int index)
        {
            char[] obj = "\u0018\u000C\u0011,".ToCharArray();
            int num = obj.Length;
            while (--num >= 0)
            {
                obj[num] = (char)(obj[num] ^ 0x7F ^ index);
            }
            return new string(obj);
        }
    }
}
