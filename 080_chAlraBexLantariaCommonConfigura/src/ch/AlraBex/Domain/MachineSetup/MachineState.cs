namespace ch.AlraBex.Domain.MachineSetup
{
	public class MachineState
	{
	}
}
