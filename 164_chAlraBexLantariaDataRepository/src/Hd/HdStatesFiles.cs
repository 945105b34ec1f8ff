namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdStatesFiles
	{
		internal static class FileDefinition
		{
			public const string FileName = HdStatesProvider.FOLDER_PATH;
		}
	}
}
