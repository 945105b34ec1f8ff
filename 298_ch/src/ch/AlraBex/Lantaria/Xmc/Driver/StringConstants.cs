/*
 * Loads a table of strings from an embedded resource once, on first use, and returns each string
 * by an integer id.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class StringConstants
    {
        private const int KeyOffset = 51;
        private const int KeyMask = 35955;

        private static Dictionary<int, string> _dictionary;

        static StringConstants()
        {
            var stream = HiddenResourceStream.Open(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(References.StringConstantsAssociations));

            var end = stream.Length;
            var reader = new System.IO.BinaryReader(stream);
            _dictionary = new Dictionary<int, string>();

            while (stream.Position < end)
            {
                // The id is the stream position just before the string is read, plus KeyOffset,
                // XORed with KeyMask, so callers must derive their ids the same way.
                _dictionary.Add(((int) stream.Position + KeyOffset) ^ KeyMask, reader.ReadString());
            }
        }

        public static string GetStringConstant(int uid)
        {
            // An id with no entry throws KeyNotFoundException.
            return _dictionary[uid];
        }
    }
}
