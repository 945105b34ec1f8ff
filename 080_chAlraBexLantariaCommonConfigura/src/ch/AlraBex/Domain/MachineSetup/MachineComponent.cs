namespace ch.AlraBex.Domain.MachineSetup
{
	public class MachineComponent
	{
		public System.Guid Descriptor { get; set; }
	}
}
