namespace ch.AlraBex.Domain.MachineSetup
{
	public class SensorOkCheckConfiguration
	{
		public System.Guid DiffTypeParameter { get; set; }

		public System.Guid AllowedDifference { get; set; }
	}
}
