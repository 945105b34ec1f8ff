namespace ch.AlraBex.Domain.MachineSetup
{
	public class MappingInhibitToLockedMode
	{
		public LogicalFunction LogicalFunction { get; set; }
	}
}
