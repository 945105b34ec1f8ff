namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class MeasurementDataFileDefinition
	{
		public const string MeasurementDataFileName = "Data";
	}
}
