namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService
{
	public enum XnpCommandIdEnum : byte
	{
		UdpSysConfigService = 0x10
	}

	public enum XnpGroupIdEnum : byte
	{
		UdpSysConfigServiceCommands = 0x01
	}

	public enum XnpOpCode : ushort
	{
		GetConfiguration_Response = 0x0001,
		SetConfiguration_Response = 0x0002,
		SetTag_Response = 0x0003,
		GetTripMap_Response = 0x0004
	}

	public enum XnpSectionIdEnum
	{
		XmlTextContent = 8
	}

	public enum XnpStatusIdEnum : byte
	{
		Request = 0,
		Success = 1
	}
}
