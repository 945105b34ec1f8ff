namespace ch.AlraBex.Domain.MachineSetup
{
	public class TransducerDriver
	{
		public StandardTransducerDriverConfiguration Configuration { get; set; }
	}
}
