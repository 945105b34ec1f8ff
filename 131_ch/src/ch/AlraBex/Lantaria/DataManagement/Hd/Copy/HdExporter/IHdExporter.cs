using System;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
	public interface IHdExporter : IDisposable
	{
		int DataTypesToExportCount { get; }

		bool CanExport();

		HdTransferablePackage Export();
	}
}
