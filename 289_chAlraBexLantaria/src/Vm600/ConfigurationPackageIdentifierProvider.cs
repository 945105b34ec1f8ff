namespace ch.AlraBex.Lantaria.Vm600
{
	public static class ConfigurationPackageIdentifierProvider
	{
		public const string Vm600Mpc4g2LogicalFunctionBooleanEntityIdentifier = "008d93dc-8b85-4c5b-a611-350ead377928";

		public const string Vm600Mpc4g2NotRunningBooleanEntityIdentifier = "f27b088b-5999-4d64-86ca-a2fec6204b1b";
	}
}
