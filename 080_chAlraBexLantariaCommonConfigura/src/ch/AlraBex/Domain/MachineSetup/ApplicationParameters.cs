namespace ch.AlraBex.Domain.MachineSetup
{
	public static class ApplicationParameters
	{
		public const string OutputOffsetDefaultValueForBasicAmplifier = "0";

		public const string RuntimeParameterSetRuntimeParameterParameterRuntimeParameter = "RuntimeParameter";
	}
}
