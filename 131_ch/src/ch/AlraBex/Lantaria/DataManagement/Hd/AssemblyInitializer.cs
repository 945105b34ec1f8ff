#region

using ch.AlraBex.Lantaria.DataManagement.Common.ApplicationParameters;
using ch.AlraBex.Lantaria.DataManagement.Common.ApplicationParameters.Options.Definition;
using ch.AlraBex.Lantaria.DataManagement.Common.ApplicationParameters.Options.LantariaDataManagementCsvImport;
using ch.AlraBex.Lantaria.DataManagement.Common.ApplicationState.Status.Alarm;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Data;
using ch.AlraBex.Lantaria.DataManagement.Common.Event;
using ch.AlraBex.Lantaria.DataManagement.Common.Event.Binary;
using ch.AlraBex.Lantaria.DataManagement.Common.FileStorageManager;
using ch.AlraBex.Lantaria.DataManagement.Common.Reset;
using ch.AlraBex.Lantaria.DataManagement.Hd.ApplicationParameters.Options.Definition;
using ch.AlraBex.Lantaria.DataManagement.Hd.ApplicationParameters.LantariaDataManagementCsvImport;
using ch.AlraBex.Lantaria.DataManagement.Hd.ApplicationState.Status.Alarm.Binary;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.Options;
using ch.AlraBex.Lantaria.DataManagement.Hd.Data;
using ch.AlraBex.Lantaria.DataManagement.Hd.Event.Binary;
using ch.AlraBex.Lantaria.DataManagement.Hd.FileStorageManager.ApplicationStatus.Alarms.Binary;
using ch.AlraBex.Lantaria.DataManagement.Hd.FileStorageManager.Decomposition;
using ch.AlraBex.Lantaria.DataManagement.Hd.FileStorageManager.Events.Binary;
using ch.AlraBex.Lantaria.DataManagement.Hd.Queries;
using ch.AlraBex.Lantaria.DataManagement.Hd.Reset;
using ch.AlraBex.Lantaria.DataManagement.Hd.Reset.Binary;
using ch.AlraBex.Lantaria.DataManagement.Reset;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.Queries;
using ch.AlraBex.Lantaria.Requests;
using Lantaria.DataManagement.Common.ApplicationParameters.Options;
using Lantaria.DataManagement.Hd.ApplicationState.Status.Alarm;
using Lantaria.DataManagement.Hd.Data.Configuration;
using Lantaria.DataManagement.Hd.Data.Configuration.NodeDefinitions.ChannelData.Specific;
using Lantaria.DataManagement.Hd.Data.Configuration.NodeDefinitions.ChannelInOut;
using Lantaria.DataManagement.Hd.Data.Configuration.NodeDefinitions.General.Specific;
using Lantaria.DataManagement.Hd.Data.Measurement.AnalogInput;
using Lantaria.DataManagement.Hd.Data.Measurement.AnalysisParameters;
using Lantaria.DataManagement.Hd.Data.Measurement.Datatypes;
using Lantaria.DataManagement.Hd.Data.Measurement.DigitalInput;
using Lantaria.DataManagement.Hd.Data.Measurement.DurationAnalysis;
using Lantaria.DataManagement.Hd.Events.Csv;
using Lantaria.DataManagement.Hd.FileStorageManager.ApplicationStatus.Alarms.Serialization;
using Lantaria.DataManagement.Hd.FileStorageManager.Configuration;
using Lantaria.DataManagement.Hd.FileStorageManager.Data;
using Lantaria.DataManagement.Hd.FileStorageManager.Events.Serialization;
using Lantaria.DataManagement.Hd.FileStorageManager.Reset.Serialization;
using Lantaria.DataManagement.Hd.Options.Definition;
using Lantaria.DataManagement.Hd.Options.LantariaDataManagementCsvImport;
using Lantaria.DataManagement.Hd.Reset.Binary;
using Lantaria.DataRepository.Hd.Status;
using HdDataAnalysisEngine = ch.AlraBex.Lantaria.DataRepository.Hd.HdDataAnalysisEngine;
using HdDataAnalysisEngineFileAccess = ch.AlraBex.Lantaria.DataRepository.Hd.HdDataAnalysisEngineFileAccess;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hd;

/// <summary>
/// Assembly start-up hook that registers the CSV row parsers, the copy worker and the serializer
/// subtypes.
/// </summary>
public class AssemblyInitializer : IAssemblyInitializer
{
    #region Implementation of IAssemblyInitializer

    public void InitializeAssembly()
    {
        // Formats are registered before the serializers; each registration table adds keys with
        // Dictionary.Add, so running this method twice would throw on a duplicate identifier.
        RegisterFormats();
        ProtoSerializationRegister.RegisterSubTypes();
        SerializationRegister.Register();
    }

    #endregion

    private void RegisterFormats()
    {
        // Event content identifiers go to the events importer, so they cannot collide with the
        // analysis-parameter registrations below.
        EventsCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.AlarmEventsDataRepositoryContentIdentifier, () => new AlarmEventsCsvTransferablePackageRowParser());
        EventsCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.SystemEventsDataRepositoryContentIdentifier, () => new SystemEventsCsvTransferablePackageRowParser());
        EventsCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.UserEventsDataRepositoryContentIdentifier, () => new UserEventsCsvTransferablePackageRowParser());
        // Each analysis-parameter content identifier maps to a factory, so every imported package
        // gets its own new row parser instance.
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.ScalarAnalysisParameterDataRepositoryContentIdentifier, () => new ScalarAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.VectorAnalysisParameterDataRepositoryContentIdentifier, () => new VectorAnalysisParametersCsvTransferablePackageRowParser());
        // The phasor parser writes rows typed as PolarPair, not as a separate phasor type.
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.PhasorAnalysisParameterDataRepositoryContentIdentifier, () => new PhasorAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.FrequencyLineAnalysisParameterDataRepositoryContentIdentifier, () => new FrequencyLineAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.CartesianPairAnalysisParameterDataRepositoryContentIdentifier, () => new CartesianPairAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.WaveformAnalysisParameterDataRepositoryContentIdentifier, () => new WaveformAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.OrbitAnalysisParameterDataRepositoryContentIdentifier, () => new OrbitAnalysisParametersCsvTransferablePackageRowParser());
        HdAnalysisParametersCsvTransferablePackageImporter.RegisterCsvPackageImporter(StandardDataRepositoryContentIdentifierProvider.SpectrumAnalysisParameterDataRepositoryContentIdentifier, () => new SpectrumAnalysisParametersCsvTransferablePackageRowParser());

        // The copy worker for the HD format is built per job; the first factory argument is
        // ignored and the rest pass straight through to the worker.
        CopyFormatManager.BackgroundWorkerFactory.Register(HdCopyFormat.HdFormat, (_, dataManagement, dataCopyOptions, executionOccurence, totalNumberOfExecutionOccurence, sourceDataRepository, fileRollManager, headerLines) =>
            new DataRepositoryDataManagementCopyJobWorker<HdTransferablePackage>(dataManagement, dataCopyOptions, executionOccurence, totalNumberOfExecutionOccurence, sourceDataRepository, fileRollManager, headerLines)
        );
    }
}
