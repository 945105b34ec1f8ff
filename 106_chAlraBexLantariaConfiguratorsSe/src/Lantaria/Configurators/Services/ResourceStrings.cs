/*
 * Maps integer ids to strings from an embedded resource; the first Get call runs Table's static
 * setup, which gets the resource name from DecodeName, opens it through HiddenResourceStream and
 * loads every string keyed by its position.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Lantaria.Configurators.Services;

/// <summary>
/// Strings read from an embedded resource table, looked up by id.
/// </summary>
internal sealed class ResourceStrings
{
  public static string Get(int id)
  {
    // Throws KeyNotFoundException when the id matches no stored string's key.
    return Table.Instance.Lookup(id);
  }

  public static string DecodeName(int key)
  {
    char[] chars = ",,=#".ToCharArray();
    int i = chars.Length;
    while ((i = i - 1) >= 0)
    {
      // Each character is XORed with 86 and then with key; Table always passes key 0.
      chars[i] = (char)(chars[i] ^ 86 ^ key);
    }
    return new string(chars);
  }

  private sealed class Table
  {
    private static readonly NameDecoder DecodeResourceName;
    public static readonly Table Instance;
    private Dictionary<int, string> entries;

    static Table()
    {
      // Must come before Instance is created, because the Table constructor calls this decoder.
      DecodeResourceName = new NameDecoder(DecodeName);
      Instance = new Table();
    }

    private Table()
    {
      Stream stream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(DecodeResourceName.Invoke(0)));
      long length = stream.Length;
      BinaryReader reader = new BinaryReader(stream);
      entries = new Dictionary<int, string>();
      while (stream.Position < length)
      {
        // The key is the string's start offset plus 8, XORed with 26233, so offset 0 gives 26225;
        // distinct offsets give distinct keys, so Add never meets a duplicate.
        entries.Add(((int)stream.Position + 8) ^ 26233, reader.ReadString());
      }
    }

    public string Lookup(int id)
    {
      return entries[id];
    }
  }

  private delegate string NameDecoder(int key);
}
