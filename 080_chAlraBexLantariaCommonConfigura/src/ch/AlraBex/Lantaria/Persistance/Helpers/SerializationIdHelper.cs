namespace ch.AlraBex.Lantaria.Persistance.Helpers
{
	public static class SerializationIdHelper
	{
		public const string IdKey = "IdKey";

		public const string OriginalTransducerDriverGuid = "d5b8aa49-c9a6-4523-88de-b6abbef52a81";

		public const string NewStandardTransducerDriverGuid = "d366610b-70ca-47d5-a640-103d8a443621";

		public const string Mod3AllowedDifferenceGuid = "3da375e8-19de-4bce-8874-686e39edd4be";

		public const string SensorParameterCompositionOffsetGuid = "1d653c65-720a-445c-babf-171658ba362d";

		public const string PrimitiveParameterMilliVoltUnitGuid = "afeb9558-1e02-4f01-aafa-36bb4691963e";

		public const string ComponentMachineDescriptorGeneratorLargeGuid = "5b62254f-c815-47ad-ba62-dec38524ce4b";

		public const string CategoryStandardSensorsGuid = "28469c1d-f4de-4d07-bbb1-95ac5eaaa1eb";

		public const string Mod11SensorsBearingFailAmpEnvGuid = "eac63e6f-cfa0-4bcd-93b0-50c3ee2a2570";
	}
}
