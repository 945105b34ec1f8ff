/*
 * Loads a table of strings from a resource embedded in the running assembly and serves them by
 * integer key. The resource name comes from UARPIDOLTS, which XORs each character of a fixed
 * literal with 133 and with the given key. The stream from HiddenResourceStream.Open is then read
 * as consecutive BinaryReader length-prefixed strings. UARPIDOLTR looks keys up in the single
 * table.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal sealed class EQYCHPDOHG
    {
        private sealed class StringTable
        {
            /// <summary>
            /// Static initializers run in textual order, so this decoder must stay above Instance,
            /// whose constructor calls it.
            /// </summary>
            private static readonly EQYCHPDOHG.StringDecoder resourceNameDecoder = new EQYCHPDOHG.StringDecoder(EQYCHPDOHG.UARPIDOLTS);

            public static readonly EQYCHPDOHG.StringTable Instance = new EQYCHPDOHG.StringTable();

            private Dictionary<int, string> strings;

            /// <summary>
            /// An explicit static constructor makes the table load on first use of the class rather
            /// than at a time the runtime chooses.
            /// </summary>
            static StringTable()
            {
            }

            private StringTable()
            {
                long length = 0L;
                Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceNameDecoder(0)));
                length = stream.Length;
                this.strings = new Dictionary<int, string>();
                BinaryReader binaryReader = new BinaryReader(stream);
                while (stream.Position < length)
                {
                    // The key is the string's start position plus 81, XORed with 4931; a string at
                    // position 0 gets (0+81)^4931 = 4882.
                    this.strings.Add(((int)stream.Position + 81) ^ 4931, binaryReader.ReadString());
                }
            }

            public string GetString(int offset)
            {
                // An offset that is not a stored string start throws KeyNotFoundException.
                return this.strings[offset];
            }
        }

        private delegate string StringDecoder(int key);

        public static string UARPIDOLTR(int offset)
        {
            return EQYCHPDOHG.StringTable.Instance.GetString(offset);
        }

        public static string UARPIDOLTS(int key)
        {
            char[] array = "êî÷ñ".ToCharArray();
            int num = array.Length;
            while ((num = num - 1) >= 0)
            {
                array[num] = (char)(array[num] ^ 133 ^ key);
            }
            return new string(array);
        }
    }
}
