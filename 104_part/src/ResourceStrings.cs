internal sealed partial class ResourceStrings
{
	public static string Get(int id)
	{
		return StringTable.Instance.Lookup(id);
	}

	public static string Decode(int key)
	{
		char[] obj = "\t\u000E90=".ToCharArray();
		int num = obj.Length;
		while ((num -= 1) >= 0)
		{
			// XOR with the same key twice restores the text; the table decodes with key 0.
			obj[num] = (char)(obj[num] ^ 90 ^ key);
		}
		return new string(obj);
	}
}
