namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class KSHDMBXGVV
	{
		public static readonly IHdEventsFileDefinition FileDefinition = global::HdUserEventsFile.FileDefinition;
	}
}
