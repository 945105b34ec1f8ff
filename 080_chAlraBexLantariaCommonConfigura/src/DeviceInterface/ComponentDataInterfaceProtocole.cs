namespace ch.AlraBex.Lantaria.DeviceInterface
{
	public static class ComponentDataInterfaceProtocole
	{
		public const string InterfaceUniqueID = "935d9650-217c-470d-afe3-ffe7e49e61b1";
	}
}
