namespace ch.AlraBex.Domain.MachineSetup
{
	public class RelayGroup
	{
		public System.Collections.Generic.List<IndividualRelay> Relays { get; } = new System.Collections.Generic.List<IndividualRelay>();
	}
}
