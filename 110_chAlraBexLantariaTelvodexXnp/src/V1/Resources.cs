namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
	internal static class Resources
	{
		internal static string XnpMessage_StatusIdNotAllowedForCommand => Properties.Resources.ResourceManager.GetString(nameof(XnpMessage_StatusIdNotAllowedForCommand), Properties.Resources.Culture);

		internal static string XnpMessage_CorruptedSectionData => Properties.Resources.ResourceManager.GetString(nameof(XnpMessage_CorruptedSectionData), Properties.Resources.Culture);

		internal static string XnpMessage_SectionDataCorrupted => Properties.Resources.ResourceManager.GetString(nameof(XnpMessage_SectionDataCorrupted), Properties.Resources.Culture);

		internal static string UploadFirmwareMessage_SectionNotFound => Properties.Resources.ResourceManager.GetString(nameof(UploadFirmwareMessage_SectionNotFound), Properties.Resources.Culture);

		internal static string GetExtNtpConfigMessage_NoExtNtpConfigReturnedOnNoneSuccessfulStatus => Properties.Resources.ResourceManager.GetString(nameof(GetExtNtpConfigMessage_NoExtNtpConfigReturnedOnNoneSuccessfulStatus), Properties.Resources.Culture);

		internal static string GetDeviceIpConfigMessage_NoDeviceIpConfigReturnedOnNoneSuccessfulStatus => Properties.Resources.ResourceManager.GetString(nameof(GetDeviceIpConfigMessage_NoDeviceIpConfigReturnedOnNoneSuccessfulStatus), Properties.Resources.Culture);

		internal static string GetCardVersionsMesage_NoDeviceVersionsReturnedOnNoneSuccessfulStatus => Properties.Resources.ResourceManager.GetString(nameof(GetCardVersionsMesage_NoDeviceVersionsReturnedOnNoneSuccessfulStatus), Properties.Resources.Culture);
	}
}
