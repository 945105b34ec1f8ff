namespace ch.AlraBex.Domain.MachineSetup
{
	public class CustomMachineState : MachineState
	{
	}
}
