namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdSystemEventsFileFormat
	{
		public static readonly IHdEventsFileDefinition FileDefinition = global::HdSystemEventsFile.FileDefinition;
	}
}
