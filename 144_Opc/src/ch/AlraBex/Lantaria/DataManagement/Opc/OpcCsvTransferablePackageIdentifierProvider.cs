using System;

namespace ch.AlraBex.Lantaria.DataManagement.Opc
{
	public static class OpcCsvTransferablePackageIdentifierProvider
	{
		public static readonly CsvTransferablePackageIdentifier OpcDataCsvTransferablePackageDataIdentifier = new CsvTransferablePackageIdentifier(new Guid("EC911C0D-813C-43DC-898C-5FDD14D7E55B"), global::ch.AlraBex.Lantaria.DataManagement.Opc.Properties.Resources.DataType_OpcData);
	}
}
