namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdUserEventsFileFormat
	{
		public static readonly IHdEventsFileDefinition FileDefinition = global::HdUserEventsFile.FileDefinition;
	}
}
