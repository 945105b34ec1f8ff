namespace ch.AlraBex.Domain.MachineSetup
{
	public class CustomAsset
	{
		public string SerialNumber { get; set; }
	}
}
