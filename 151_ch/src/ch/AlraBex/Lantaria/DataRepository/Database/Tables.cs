namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class Tables
	{
		public static readonly string EVENT = AlarmEventsTableDefinition.Instance.TableName;
	}
}
