using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2
{
	public enum CommandResponseIdEnum : ushort
	{
		Ping = 0x0001,
		GetGeneralStationDescription = 0x0002,
		GetDebugInfo = 0x3004
	}

	public enum StatusIdEnum : ushort
	{
		Request = XnpGlobalStatus.REQUEST,
		Success = XnpGlobalStatus.SUCCESS
	}

	public enum XnpSectionIdEnum
	{
		XmlTextContent = 8
	}
}
