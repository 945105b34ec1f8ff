namespace ch.AlraBex.Domain.MachineSetup
{
	public class LogicalFunction
	{
	}
}
