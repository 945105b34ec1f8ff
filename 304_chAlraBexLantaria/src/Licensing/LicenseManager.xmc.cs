namespace ch.AlraBex.Lantaria.Licensing
{
	public partial class LicenseManager
	{
		public enum LicenseCode
		{
			XMCNumberOfMachineChannelsInUnlimitedDemoLicense,
			XMVNumberOfChannelsInUnlimitedDemoLicense
		}

		public const string License_MachineChanelsNumberNotFound = "";
	}
}
