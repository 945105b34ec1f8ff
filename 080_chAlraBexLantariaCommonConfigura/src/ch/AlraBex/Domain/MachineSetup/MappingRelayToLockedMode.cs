namespace ch.AlraBex.Domain.MachineSetup
{
	public class MappingRelayToLockedMode
	{
		public LogicalFunction LogicalFunction { get; set; }
	}
}
