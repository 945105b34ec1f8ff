namespace Lantaria.Meta
{
	public static class ProcessProperties
	{
		public const string ScopeDataChangeProcessName = "DataChange";

		public const string ScopeDataParsingProcessName = "DataParsing";
	}
}
