using System.IO;

namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseManager
	{
		public static LicenseInstallationInformation CheckLicenseFileValidity(string licenseFile)
		{
			if (string.IsNullOrEmpty(licenseFile))
			{
				return new LicenseInstallationInformation(LicenseInstallationErrors.NoFileError, default(DateTime));
			}
			if (!File.Exists(licenseFile))
			{
				return new LicenseInstallationInformation(LicenseInstallationErrors.LicenseFileNotExist, default(DateTime));
			}
			using (FileStream licenseStream = File.OpenRead(licenseFile))
			{
				return CheckLicenseFileValidity(licenseStream);
			}
		}

		public static string GetLicenseDetails(string licenseFile)
		{
			if (string.IsNullOrEmpty(licenseFile) || !File.Exists(licenseFile))
			{
				return string.Empty;
			}
			using (FileStream licenseStream = File.OpenRead(licenseFile))
			{
				return GetLicenseDetails(licenseStream);
			}
		}

		public static bool ExportLicense(string licenseFile)
		{
			using (MemoryStream licenseStream = new MemoryStream())
			{
				if (!ExportLicense(licenseStream))
				{
					return false;
				}
				File.WriteAllBytes(licenseFile, licenseStream.ToArray());
				return true;
			}
		}
	}
}
