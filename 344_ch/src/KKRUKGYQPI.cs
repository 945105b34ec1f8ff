internal static class KKRUKGYQPI
{
	public static string SEQUGERPPM(int id)
	{
		return StringTable.Get(id);
	}
}
