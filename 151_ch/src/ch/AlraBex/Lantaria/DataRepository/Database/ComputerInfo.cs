namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class ComputerInfo
	{
		public static ulong AvailablePhysicalMemory => new Microsoft.VisualBasic.Devices.ComputerInfo().AvailablePhysicalMemory;
	}
}
