namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
	public static class DefaultValidationElementProvider
	{
		public const string GroupRule = "GroupRule";
	}
}
