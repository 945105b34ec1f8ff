namespace ch.AlraBex.Domain.MachineSetup
{
	public class MappingRelayToSensor
	{
		public System.Guid Relay { get; set; }
	}
}
