internal static class MYNJYWKWEJ
{
	public static string KSRPWLJPBG(int id)
	{
		return StringTable.Get(id);
	}
}
