/*
 * Maps integer ids to strings stored in an embedded manifest resource. On first use, a single
 * table reads length-prefixed strings from that resource until the end of the stream, keying each
 * string by its byte offset, and Get looks ids up in that table.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
internal sealed class ResourceStrings
{
    #region Delegate Declaration
    private delegate string NameDecoder(int key);
    #endregion
    #region Method Declaration
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
    [DebuggerNonUserCode]
    public static string Get(int id)
    {
        // First access runs the static constructor, so the table is loaded once; an unknown id
        // throws KeyNotFoundException.
        return StringTable.Instance.Lookup(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
    [DebuggerNonUserCode]
    public static string DecodeResourceName(int key)
    {
        char[] chars = "é\u00f2è\u00faâ".ToCharArray();
        // Each character is XORed with 152 and key; key 0 leaves only the 152 mask.
        for (int index = chars.Length - 1; index >= 0; index--)
            chars[index] = (char)(chars[index] ^ 152 ^ key);
        return new string(chars);
    }
    #endregion
    #region Inner Type: StringTable
    private sealed class StringTable
    {
        #region Field Declaration
        private static readonly NameDecoder Decoder;
        public static readonly StringTable Instance;
        private Dictionary<int, string> entries;
        #endregion
        #region Initialization
        static StringTable()
        {
            // Decoder is assigned first because the constructor below calls it.
            Decoder = new NameDecoder(DecodeResourceName);
            Instance = new StringTable();
        }
        #endregion
        #region Constructor
        private StringTable()
        {
            Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            entries = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Keys use the offset before each read, e.g. offset 0 gives (0+93)^15713 = 15676.
                entries.Add(((int)stream.Position + 93) ^ 15713, reader.ReadString());
            }
        }
        #endregion
        #region Method Declaration
        [DebuggerNonUserCode]
        public string Lookup(int id)
        {
            return entries[id];
        }
        #endregion
    }
    #endregion
}
