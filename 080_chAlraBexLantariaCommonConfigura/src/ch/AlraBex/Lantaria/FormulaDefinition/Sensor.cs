namespace ch.AlraBex.Lantaria.FormulaDefinition
{
	public static class Sensor
	{
		public static class SensorChain
		{
			public const string Name = "Lantaria.Common.Configuration.Sensors.CustomGenericTransducerSensorChain";
		}
	}
}
