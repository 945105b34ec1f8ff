/*
 * Runs the Hd data-management start-up registration. It fills the CSV row-parser registries for
 * event and analysis-parameter packages, registers protobuf subtypes and serialization, and binds
 * the Hd copy format to a copy job worker factory. The analysis-parameter registry starts empty,
 * so the importer finds a parser only after InitializeAssembly has run.
 */
#region

using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.ObjectDefinition;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hd;

public class AssemblyInitializer : IAssemblyInitializer
{
    #region Implementation of IAssemblyInitializer

    /// <summary>
    /// Must run once per process: a second call re-adds the same identifiers, and the
    /// analysis-parameter registry's Dictionary.Add throws ArgumentException.
    /// </summary>
    public void InitializeAssembly()
    {
        RegisterFormats();
        ProtoSerializationRegister.RegisterSubTypes();
        SerializationRegister.Register();
    }

    #endregion

    private void RegisterFormats()
    {
        // Event package identifiers go to a separate factory registry from the analysis-parameter
        // ones below.
        EventsCsvTransferablePackageRowParserFactory.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.AlarmEventsDataRepositoryContentIdentifier, () => new AlarmEventsCsvTransferablePackageRowParser());
        EventsCsvTransferablePackageRowParserFactory.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.SystemEventsDataRepositoryContentIdentifier, () => new SystemEventsCsvTransferablePackageRowParser());
        EventsCsvTransferablePackageRowParserFactory.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.UserEventsDataRepositoryContentIdentifier, () => new UserEventsCsvTransferablePackageRowParser());
        // Eight analysis-parameter package identifiers are mapped here, each to a lambda that
        // builds a new parser, so no parser instance is shared between imports.
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.ScalarAnalysisParameterDataRepositoryContentIdentifier, () => new ScalarAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.VectorAnalysisParameterDataRepositoryContentIdentifier, () => new VectorAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.PhasorAnalysisParameterDataRepositoryContentIdentifier, () => new PhasorAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.FrequencyLineAnalysisParameterDataRepositoryContentIdentifier, () => new FrequencyLineAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.CartesianPairAnalysisParameterDataRepositoryContentIdentifier, () => new CartesianPairAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.WaveformAnalysisParameterDataRepositoryContentIdentifier, () => new WaveformAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.OrbitAnalysisParameterDataRepositoryContentIdentifier, () => new OrbitAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.SpectrumAnalysisParameterDataRepositoryContentIdentifier, () => new SpectrumAnalysisParametersCsvTransferablePackageRowParser());

        // The worker factory lambda discards its first argument and forwards the other seven
        // unchanged to a copy job worker typed on HdTransferablePackage.
        CopyFormatManager.BackgroundWorkerFactory.Register(HdCopyFormat.HdFormat, (_, dataManagement, dataCopyOptions, executionOccurence, totalNumberOfExecutionOccurence, sourceDataRepository, fileRollManager, headerLines) =>
            new DataRepositoryDataManagementCopyJobWorker<HdTransferablePackage>(dataManagement, dataCopyOptions, executionOccurence, totalNumberOfExecutionOccurence, sourceDataRepository, fileRollManager, headerLines)
        );
    }
}
