using System;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
	public interface IHdImporter : IDisposable
	{
		bool CanImport(HdTransferablePackage transferablePackage);

		void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging);
	}
}
