namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public static class PropertyNames
	{
		public const string SortIndex = "SortIndex";

		public const string XWaveform = "XWaveform";

		public const string YWaveform = "YWaveform";
	}
}
