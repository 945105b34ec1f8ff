namespace ch.AlraBex.Domain.MachineSetup
{
	public sealed class SensorOkCheckParameters
	{
		public static SensorOkCheckParameters StandardParameterSet { get; } = new SensorOkCheckParameters(new System.Guid("855dcd5d-f9b6-4d8c-a871-3d6db29c2e45"));

		public System.Guid Identifier { get; }

		private SensorOkCheckParameters(System.Guid identifier)
		{
			Identifier = identifier;
		}
	}
}
