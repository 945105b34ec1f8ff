namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public struct Vm600Module
	{
		public Vm600Module(int slotNumber)
		{
			SlotNumber = slotNumber;
		}

		public int SlotNumber { get; }
	}
}
