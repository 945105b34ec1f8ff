namespace ch.AlraBex.Domain.MachineSetup
{
	public class MachineTrain
	{
		public System.Guid Id { get; set; }
	}
}
