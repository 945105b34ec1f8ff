/*
 * Holds string constants for sensor chain component paths; transducer keys carry the "Parameters"
 * prefix, while SensorFamily has none.
 */
namespace ch.AlraBex.Lantaria.FormulaDefinition
{
	public static class SensorChain
	{
		public static class SensorChainComponentPath
		{
			public const string TransducerConfiguration = "Parameters";

			public static class Parameters
			{
				public const string SensorFamily = "SensorFamily";
			}

			public static class TransducerConfigurationParameters
			{
				/// <summary>
				/// Each value is the TransducerConfiguration text, a dot, then the name, so
				/// renaming that prefix means editing all four.
				/// </summary>
				public const string InputOffsetValue = "Parameters.InputOffsetValue";

				public const string OutputOffsetValue = "Parameters.OutputOffsetValue";

				public const string OutputRange = "Parameters.OutputRange";

				public const string Sensitivity = "Parameters.Sensitivity";
			}
		}
	}
}
