namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdAlarmEventsFileV2Format
	{
		public static readonly IHdEventsFileDefinition FileDefinition = HdAlarmEventsFileV2Definition.FileDefinition;
	}
}
