/*
 * Registers one factory delegate for each content identifier, so the CSV importer factory can
 * create the matching row parser for imported data. Each registration passes a lambda instead of
 * an instance. A parser is built only when the factory invokes the delegate, and every invocation
 * creates a new object. Ten identifier-to-parser pairs are registered, and each identifier must
 * point at the parser whose column layout and entity type fit that content.
 */
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.DataCsvTransferablePackageRowParser;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc;

internal class XmcAssemblyInitializer : IAssemblyInitializer
{
    /// <summary>
    /// Must run before any import looks up a parser, or the factory has no entry for these
    /// identifiers.
    /// </summary>
    public void InitializeAssembly()
    {
        // The pairing matters because the parsers check their entity types. For example, the full
        // spectrum parser throws for any entity other than XmcFullSpectrumDataEntity.
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcScalarDataRepositoryContentIdentifier, () => new XmcScalarDataCsvTransferablePackageRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcVectorDataRepositoryContentIdentifier, () => new XmcVectorDataCsvTransferablePackageRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcFrequencyLineDataRepositoryContentIdentifier, () => new XmcFrequencyLineRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcPhasorDataRepositoryContentIdentifier, () => new XmcPhasorDataCsvTransferablePackageRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcCartesianPairDataRepositoryContentIdentifier, () => new XmcCartesianPairRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcWaveformDataRepositoryContentIdentifier, () => new XmcWaveformDataCsvTransferablePackageRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcOrbitDataRepositoryContentIdentifier, () => new XmcOrbitRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcFilteredOrbitDataRepositoryContentIdentifier, () => new XmcFilteredOrbitRowParser());
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcSpectrumDataRepositoryContentIdentifier, () => new XmcSpectrumDataCsvTransferablePackageRowParser());
        // A parser here is paired with the full spectrum identifier, while a different class
        // serves the plain spectrum identifier.
        DataCsvTransferablePackageImporterFactory.RegisterCsvPackageImporter(XmcDataRepositoryContentIdentifierProvider.XmcFullSpectrumDataRepositoryContentIdentifier, () => new XmcFullSpectrumRowParser());
    }
}
