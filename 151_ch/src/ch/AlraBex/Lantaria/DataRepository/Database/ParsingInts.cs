namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class ParsingInts
	{
		public const string INT32_PARSER = "System.Int32";
	}
}
