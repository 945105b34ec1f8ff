// Stand-in for the string-decryption step of the assemblies that link this file: the key is not in the sources, and nothing is decoded.
internal static class HiddenStringDecryption
{
	internal static string DecryptString(string text)
	{
		return text;
	}
}
