namespace ch.AlraBex.Domain.MachineSetup
{
	public class TransducerConfiguration
	{
		public TransducerDriver TransducerDriver { get; set; }
	}
}
