namespace ch.AlraBex.Domain.MachineSetup
{
	public class Machine
	{
		public System.Guid Id { get; set; }
	}
}
