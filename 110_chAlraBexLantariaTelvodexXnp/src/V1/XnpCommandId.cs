namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
	public enum XnpCommandId : ushort
	{
		Telvodex_GetCardVersions = 1,
		Telvodex_GetIpConfiguration = 3,
		Telvodex_SetIpConfiguration = 4,
		Telvodex_GetNtpConfiguration = 5,
		Telvodex_SetNtpConfiguration = 6,
		Telvodex_UploadFirmware = 7,
		Telvodex_UploadFirmwareAndUpgrade = 8,
		Telvodex_RebootCard = 9,
		Telvodex_GetTimeReferenceConfiguration = 16,
		Telvodex_SetTimeReferenceConfiguration = 17
	}
}
