namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class KSHDMBXGWJ
	{
		public static readonly IHdEventsFileDefinition FileDefinition = global::HdSystemEventsFile.FileDefinition;
	}
}
