namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public static class ScalarDataTableDefinitionBase
	{
		public const string TIME_FIELD_ALIAS = "Timestamp";

		public const string TRIGUNCOMPMAX_FIELD_ALIAS = "TrigUncompMax";

		public const string TRIGUNCOMPINS_FIELD_ALIAS = "TrigUncompIns";

		public const string GAP_VMAX_FIELD_ALIAS = "GapVMax";

		public const string GAP_V_FIELD_ALIAS = "GapV";

		public const string GAP_NOT_FILTERED_FIELD_ALIAS = "GapNotFiltered";
	}
}
