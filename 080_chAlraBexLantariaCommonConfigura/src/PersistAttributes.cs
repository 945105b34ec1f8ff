namespace ch.AlraBex.Lantaria.Common.Configuration
{
	internal static class PersistAttributes
	{
		public const string SensitivityElectricalValue = "SensitivityElectricalValue";

		public const string SensitivityPhysicalUnit = "SensitivityPhysicalUnit";

		public const string Offset = "Offset";
	}
}
