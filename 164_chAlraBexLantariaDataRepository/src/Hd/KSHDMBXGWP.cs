namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class KSHDMBXGWP
	{
		public static readonly IHdEventsFileDefinition FileDefinition = HdAlarmEventsFileV2Definition.FileDefinition;
	}
}
