namespace ch.AlraBex.Domain.MachineSetup
{
	public class CustomMeasurementCard
	{
		public string SerialNumber { get; set; }
	}
}
