namespace ch.AlraBex.Lantaria.FormulaDefinition
{
	public static class SensorChainComponent
	{
		public static class TransducerConfigurationParameters
		{
			public const string InputRange = "InputRange";

			public const string OutputRange = "OutputRange";
		}
	}
}
