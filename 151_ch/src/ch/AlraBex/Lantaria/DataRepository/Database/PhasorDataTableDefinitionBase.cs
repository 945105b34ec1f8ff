namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public static class PhasorDataTableDefinitionBase
	{
		public const string AMPLITUDE_FIELD_ALIAS = "Amplitude";

		public const string PHASE_FIELD_ALIAS = "Phase";

		public const string SPEED_FIELD_ALIAS = "SpeedValue";

		public const string QUALITY_FIELD_ALIAS = "Quality";

		public const string NO1X_FIELD_ALIAS = "No1X";

		public const string NO1X_STATUS_FIELD_ALIAS = "No1XStatus";

		public const string REENGAGEMENTS_FIELD_ALIAS = "Reengagements";

		public const string REENGAGEMENTS_STATUS_FIELD_ALIAS = "ReengagementsStatus";
	}
}
