using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService
{
	public class UdpSysConfigServiceMessage : ch.AlraBex.Lantaria.Xnp.V1.XnpMessage
	{
		public const byte COMMAND_VERSION = (byte)XnpStatusIdEnum.Success;

		public UdpSysConfigServiceMessage()
		{
			DeviceId = (byte)XnpCommandIdEnum.UdpSysConfigService;
			ServiceId = (byte)XnpGroupIdEnum.UdpSysConfigServiceCommands;
			CommandVersion = COMMAND_VERSION;
		}

		public UdpSysConfigServiceMessage(XnpSectionCollection sections)
			: base(sections)
		{
			DeviceId = (byte)XnpCommandIdEnum.UdpSysConfigService;
			ServiceId = (byte)XnpGroupIdEnum.UdpSysConfigServiceCommands;
			CommandVersion = COMMAND_VERSION;
		}
	}
}
