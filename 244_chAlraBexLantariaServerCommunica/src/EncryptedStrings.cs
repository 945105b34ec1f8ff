/*
 * Loads a table of strings once from an embedded resource, opened through HiddenResourceStream,
 * and returns them by integer id, where each id is derived from the string's byte offset in that
 * stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Server.Communication.Client;

internal static class EncryptedStrings
{
    private const int ResourceNameKey = 92;
    private const int KeyOffset = 18;
    private const int KeyMask = 17339;

    /// <summary>
    /// Built by the static initializer on first use of the class; Get throws KeyNotFoundException
    /// for an id that is not in the table.
    /// </summary>
    private static readonly Dictionary<int, string> _strings = LoadStrings();

    public static string Get(int id)
    {
        return _strings[id];
    }

    private static string GetResourceName(int key)
    {
        char[] chars = "0;$\u0016,".ToCharArray();
        for (int i = chars.Length - 1; i >= 0; i--)
        {
            chars[i] = (char)(chars[i] ^ ResourceNameKey ^ key);
        }

        return new string(chars);
    }

    private static Dictionary<int, string> LoadStrings()
    {
        Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(GetResourceName(0)));
        long length = stream.Length;
        var reader = new BinaryReader(stream);
        var strings = new Dictionary<int, string>();

        while (stream.Position < length)
        {
            // The id is (offset + 18) XOR 17339, so a string starting at offset 0 gets id 17321.
            strings.Add(((int)stream.Position + KeyOffset) ^ KeyMask, reader.ReadString());
        }

        return strings;
    }
}
