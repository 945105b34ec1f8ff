namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdEventsFiles
	{
		internal static class FileDefinition
		{
			public const string FileName = HdEventsProvider.FOLDER_PATH;
		}
	}
}
