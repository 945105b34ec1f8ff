namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public static class ScalarDataSmaxTableDefinitionXmc
	{
		public const string CALIBRATION_STATUS_FIELD_ALIAS = "CalibrationStatus";
	}
}
