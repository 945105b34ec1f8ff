/*
 * Serves strings by integer id from a table loaded once from an embedded resource. The nested
 * table's static constructor builds the single instance, which opens the resource named by
 * Decode(0), passes it through HiddenResourceStream.Open, and reads strings to the end of the
 * stream, each keyed by its start offset.
 */
namespace ObvaFen.EventList.Core
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    internal sealed class LocalizationHelper
    {
        public static string GetString(int id)
        {
            return LocalizationHelper.StringTable.Instance.Get(id);
        }

        public static string Decode(int key)
        {
            var chars = "öçÖæÚ".ToCharArray();
            var index = chars.Length;
            while (--index >= 0)
            {
                // Each character is XORed with 148 and the key, so the result always has the same
                // length as the literal.
                chars[index] = (char)(chars[index] ^ 148 ^ key);
            }

            return new string(chars);
        }

        private delegate string StringDecoder(int key);

        private sealed class StringTable
        {
            private static readonly StringDecoder Decoder;

            public static readonly StringTable Instance;

            private Dictionary<int, string> strings;

            static StringTable()
            {
                Decoder = LocalizationHelper.Decode;
                Instance = new StringTable();
            }

            private StringTable()
            {
                var stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder.Invoke(0)));
                var length = stream.Length;
                var reader = new BinaryReader(stream);
                this.strings = new Dictionary<int, string>();
                while (stream.Position < length)
                {
                    // Because + binds tighter than ^, the key is (offset + 77) ^ 24143, so a
                    // string starting at offset 0 gets key 24066. ReadString moves Position past
                    // the string it reads, which lets the loop reach the end.
                    this.strings.Add((int)stream.Position + 77 ^ 24143, reader.ReadString());
                }
            }

            public string Get(int id)
            {
                // An id with no entry throws KeyNotFoundException.
                return this.strings[id];
            }
        }
    }
}
