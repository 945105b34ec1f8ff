namespace ch.AlraBex.Domain.MachineSetup
{
	public class CustomLogicalFunction : LogicalFunction
	{
	}
}
