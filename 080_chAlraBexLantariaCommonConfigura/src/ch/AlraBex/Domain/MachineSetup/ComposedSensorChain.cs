namespace ch.AlraBex.Domain.MachineSetup
{
	public class ComposedSensorChain
	{
		public System.Guid UniqueIdentifier { get; set; }

		public SensorOkCheckConfiguration SensorOkCheckConfiguration { get; set; }
	}
}
