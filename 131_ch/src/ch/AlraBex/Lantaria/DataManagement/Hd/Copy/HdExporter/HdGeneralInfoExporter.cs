using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
	public class HdGeneralInfoExporter : IHdExporter
	{
		private readonly IHdDataRepository m_Repository;

		private bool m_Exported;

		public int DataTypesToExportCount => 1;

		public HdGeneralInfoExporter(IHdDataRepository repository)
		{
			m_Repository = repository ?? throw new ArgumentNullException(nameof(repository));
		}

		public bool CanExport()
		{
			return !m_Exported && m_Repository.GeneralInformationsAccess is IHdGeneralInformationsAccess;
		}

		public HdTransferablePackage Export()
		{
			m_Exported = true;
			IHdGeneralInformationsAccess generalInformationsAccess = (IHdGeneralInformationsAccess)m_Repository.GeneralInformationsAccess;
			HdGeneralInfoTransferablePackage package = new HdGeneralInfoTransferablePackage(generalInformationsAccess.Export(), generalInformationsAccess.ConfigurationIdentifier);
			package.FlagAsLastPackage();
			return package;
		}

		public void Dispose()
		{
		}
	}
}
