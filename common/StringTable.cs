// Stand-in for the hidden-string table of each assembly that links this file: the table resource is not in the sources, so no id resolves.
using System.Collections.Generic;

internal static class StringTable
{
	public static string Get(int id)
	{
		throw new KeyNotFoundException(id.ToString());
	}

	public static string GetString(int id)
	{
		return Get(id);
	}

	public static string Get(string key)
	{
		throw new KeyNotFoundException(key);
	}
}
