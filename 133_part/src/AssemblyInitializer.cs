/*
 * Registers one row-parser factory per Cm content identifier with the CSV package importer
 * factory: scalar, frequency line and spectrum. Each lambda builds a new parser each time it is
 * invoked, so parser instances are not shared between calls.
 */
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Cm;

internal class AssemblyInitializer
    : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(CmDataRepositoryContentIdentifierProvider.CmScalarDataRepositoryContentIdentifier, () => new CmScalarDataCsvTransferablePackageRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(CmDataRepositoryContentIdentifierProvider.CmFrequencyLineDataRepositoryContentIdentifier, () => new CmFrequencyLineDataCsvTransferablePackageRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(CmDataRepositoryContentIdentifierProvider.CmSpectrumDataRepositoryContentIdentifier, () => new CmSpectrumDataCsvTransferablePackageRowParser());
    }
}
