namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public static class Vm600ModuleExtension
	{
		public static int GetModuleNumber(this Vm600Module module)
		{
			return module.SlotNumber;
		}
	}
}
