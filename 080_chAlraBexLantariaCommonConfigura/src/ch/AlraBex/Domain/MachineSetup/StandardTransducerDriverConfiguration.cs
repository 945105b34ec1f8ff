namespace ch.AlraBex.Domain.MachineSetup
{
	public class StandardTransducerDriverConfiguration
	{
		public const string OutputOffset = "OutputOffset";
	}
}
