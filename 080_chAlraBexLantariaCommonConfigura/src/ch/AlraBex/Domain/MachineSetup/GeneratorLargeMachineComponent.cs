namespace ch.AlraBex.Domain.MachineSetup
{
	public class GeneratorLargeMachineComponent : MachineComponent
	{
	}
}
