namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static class HdFolders
	{
		public const char SeparatorChar = '/';

		public const string States = "States";
	}
}
