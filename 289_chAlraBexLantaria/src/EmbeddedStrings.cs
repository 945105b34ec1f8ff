/*
 * Loads a table of strings from an embedded manifest resource the first time one is needed, then
 * serves them by integer key. The StringCache static constructor sets Decode as the decoder and
 * builds the single instance. That constructor gets the resource name from Decoder(0), passes the
 * resource stream through ResourceDecryptor.Decrypt, and reads length-prefixed strings with
 * BinaryReader until the stream ends. GetString forwards every lookup to that one cached instance.
 */
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Reflection;
using System.Linq;
using System.Text;

sealed class EmbeddedStrings
{
    delegate string StringDecoder(int key);

    sealed class StringCache
    {
        readonly static StringDecoder Decoder;

        public readonly static StringCache Instance;

        Dictionary<int, string> strings;

        static StringCache()
        {
            Decoder = Decode;
            Instance = new();
        }

        StringCache()
        {
            var stream = ResourceDecryptor.Decrypt(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(key: 0)));
            // The length is read once, before reading starts, so the loop stops at the end of the
            // decrypted stream.
            var inputLength = stream.Length;
            var reader = new BinaryReader(stream);
            // Each key is (start offset + 17) XOR 17148, so the string at offset 0 gets key 17133.
            // Distinct offsets always give distinct keys, so Add does not hit duplicates.
            strings = new Dictionary<int, string>();
            while (stream.Position < inputLength) strings.Add(((int)stream.Position + 17) ^ 17148, reader.ReadString());
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a key that matches no string
        /// offset.
        /// </summary>
        public string Lookup(int key) => strings[key];
    }

    public static string GetString(int key) => StringCache.Instance.Lookup(key);
    /// <summary>
    /// XORs each character with 88 and with the key, walking from the last character to the first.
    /// </summary>
    public static string Decode(int key)
    {
        var chars = "".ToCharArray();
        var inputLength = chars.Length;
        while ((inputLength -= 1) >= 0) chars[inputLength] = (char)(chars[inputLength] ^ 88 ^ key);
        return new string(chars);
    }
}
