namespace ch.AlraBex.Domain.MachineSetup
{
	public class IndividualRelay
	{
		public bool NormState { get; set; }
	}
}
