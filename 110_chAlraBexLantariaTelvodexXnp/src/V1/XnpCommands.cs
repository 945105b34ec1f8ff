using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
	public static class XnpCommands
	{
		public const ushort GetDeviceHwInfo = (ushort)XnpCommandId.Telvodex_GetCardVersions;

		public const ushort GetDeviceIpConf = (ushort)XnpCommandId.Telvodex_GetIpConfiguration;

		public const ushort SetDeviceIpConf = (ushort)XnpCommandId.Telvodex_SetIpConfiguration;

		public const ushort GetExtNtpConf = (ushort)XnpCommandId.Telvodex_GetNtpConfiguration;

		public const ushort SetExtNtpConf = (ushort)XnpCommandId.Telvodex_SetNtpConfiguration;

		public const ushort UploadFirmware = (ushort)XnpCommandId.Telvodex_UploadFirmware;

		public const ushort UploadFirmwareWithReset = (ushort)XnpCommandId.Telvodex_UploadFirmwareAndUpgrade;

		public const ushort RebootDevice = (ushort)XnpCommandId.Telvodex_RebootCard;

		public const ushort ResponseFlag = XnpMessage.COMMAND_ID_RESPONSE_BITS_ADDED;
	}
}
