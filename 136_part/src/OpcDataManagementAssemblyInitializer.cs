/*
 * At assembly initialization, registers a factory that creates a new OPC row parser for each
 * import of packages carrying the OPC data content identifier.
 */
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Opc;
using ch.AlraBex.Lantaria.Initialization;

internal class OpcDataManagementAssemblyInitializer : IAssemblyInitializer {
	public void InitializeAssembly() {
		DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(
			OpcDataRepositoryContentIdentifierProvider.OpcDataDataRepositoryContentIdentifier,
			() => new OpcDataCsvTransferablePackageRowParser());
	}
}
