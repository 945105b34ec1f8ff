/*
 * Supplies strings by integer id from a table read out of an embedded assembly resource. The
 * resource name comes from DecodeResourceName, and the bytes pass through PortableDataDecoder
 * before parsing.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Controls
{
    internal sealed class ResourceStrings
    {
        private sealed class StringCache
        {
            private static readonly NameDecoder s_nameDecoder = (key) => ResourceStrings.DecodeResourceName(key);
            /// <summary>
            /// The table is loaded when Instance is first initialized and is then shared by all Get
            /// calls.
            /// </summary>
            public static readonly StringCache Instance = new StringCache();
            private Dictionary<int, string> m_strings;
            private StringCache() {
                var resource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(s_nameDecoder(0)); 
                var stream = global::ch.AlraBex.Lantaria.PortableDataDecoder.Decode(resource); var reader = new BinaryReader(stream); 
                // Strings are read with BinaryReader until the stream ends; each key is computed
                // from the position where that string starts, so ids follow the stream's byte
                // layout.
                var length = stream.Length; m_strings = new Dictionary<int, string>(); 
                while (stream.Position < length) m_strings.Add((int) stream.Position + 26 ^ 2060864 >> 6, reader.ReadString());
            }
            /// <summary>
            /// An id with no entry throws KeyNotFoundException.
            /// </summary>
            public string Lookup(int id) => m_strings[id];
        }

        private delegate string NameDecoder(int key);

        public static string Get(int id) => StringCache.Instance.Lookup(id);
        public static string DecodeResourceName(int key)
        {
            var chars = "24$\u000F".ToCharArray();
            for (var index = chars.Length; (index = index - 1) >= 0;)
                chars[index] = (char) (chars[index] ^ 125 ^ key);
            return new string(chars);
        }
    }
}
