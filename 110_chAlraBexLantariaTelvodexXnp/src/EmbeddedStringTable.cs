/*
 * Maps integer keys to strings read once from a manifest resource of the executing assembly. The
 * first Get runs Store's static constructor, which builds the dictionary from the resource named
 * by Decode; after that each lookup only indexes the dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class EmbeddedStringTable
{
  public static string Get(int key) => EmbeddedStringTable.Store.Instance.Lookup(key);

  public static string Decode(int key)
  {
    char[] charArray = "".ToCharArray();
    int length = charArray.Length;
    while ((length -= 1) >= 0)
      charArray[length] = (char) (charArray[length] ^ 103 ^ key);
    return new string(charArray);
  }

  private sealed class Store
  {
    private static readonly EmbeddedStringTable.Decoder decoder;
    public static readonly EmbeddedStringTable.Store Instance;
    private Dictionary<int, string> strings;

    static Store()
    {
      // The decoder must be assigned first, because the Store constructor calls it, so creating
      // Instance earlier would invoke a null delegate.
      EmbeddedStringTable.Store.decoder = new EmbeddedStringTable.Decoder(EmbeddedStringTable.Decode);
      EmbeddedStringTable.Store.Instance = new EmbeddedStringTable.Store();
    }

    private Store()
    {
      Stream manifestResourceStream = HiddenResourceStream.Open(Assembly.GetExecutingAssembly().GetManifestResourceStream(EmbeddedStringTable.Store.decoder(0)));
      long length = manifestResourceStream.Length;
      BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
      this.strings = new Dictionary<int, string>();
      while (manifestResourceStream.Position < length)
        this.strings.Add(((int) manifestResourceStream.Position + 6) ^ 7199, binaryReader.ReadString());
    }

    public string Lookup(int key)
    {
      // An unknown key throws KeyNotFoundException.
      return this.strings[key];
    }
  }

  private delegate string Decoder(int key);
}
