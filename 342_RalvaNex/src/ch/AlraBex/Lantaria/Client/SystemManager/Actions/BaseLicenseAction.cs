using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public abstract class BaseLicenseAction
	{
		private readonly ILicensingProvider m_licensingProvider;

		protected BaseLicenseAction(ILicensingProvider licensingProvider)
		{
			m_licensingProvider = licensingProvider;
		}

		protected bool BackupLicense(string filePath)
		{
			return m_licensingProvider.ExportLicense(filePath);
		}
	}
}
