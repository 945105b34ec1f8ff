/*
 * Sets up the database side of data management in one fixed pass: it registers serialization
 * subtypes, then binds thirteen standard repository content identifiers to their data types, table
 * definitions and factories, and finally declares CSV as the copy format for the database
 * repository type. InitializeAssembly takes no input and keeps no state of its own. All of its
 * effects go into shared registries, reached through static calls and a singleton instance.
 */
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// The class has no fields and its only member is the interface method below, so every instance
    /// does the same work.
    /// </summary>
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        /// <summary>
        /// Steps run in this order: serialization subtypes first, then the content identifier
        /// registrations, then the copy format. Each registration call supplies four things: the
        /// identifier, a DataType category, a table definition singleton and a factory singleton.
        /// </summary>
        public void InitializeAssembly()
        {
            // This is called before any content identifier is registered, so the subtype
            // registration has already been requested when the factories are bound.
            ProtoSerializationRegister.RegisterSubTypes();
            // The states identifier is the only entry here categorised as DataType.State.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.StatesDataRepositoryContentIdentifier,
             DataType.State,
             StatesTableDefinition.Instance,
             DatabaseDataTypeFactory.Instance);

            // This is the first of three consecutive event identifiers, for system, user and alarm
            // events. All three share DataType.Event and differ only in table definition and
            // factory.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.SystemEventsDataRepositoryContentIdentifier,
             DataType.Event,
             SystemEventsTableDefinition.Instance,
             DatabaseSystemEventDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.UserEventsDataRepositoryContentIdentifier,
             DataType.Event,
             UserEventsTableDefinition.Instance,
             DatabaseUserEventDataTypeFactory.Instance);

            // Alarm events use their own alarm factory, even though the DataType is the same Event
            // category as the two entries above.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.AlarmEventsDataRepositoryContentIdentifier,
             DataType.Event,
             AlarmEventsTableDefinition.Instance,
             DatabaseAlarmDataTypeFactory.Instance);

            // From here through the general information entry, nine identifiers are registered
            // with DataType.Undefined. The eight analysis parameter kinds differ from one another
            // only by their table definition and factory pairing.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.CartesianPairAnalysisParameterDataRepositoryContentIdentifier,
             DataType.Undefined,
             CartesianPairAnalysisParametersTableDefinition.Instance,
             DatabaseCartesianPairAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
           (StandardDataRepositoryContentIdentifierProvider.FrequencyLineAnalysisParameterDataRepositoryContentIdentifier,
            DataType.Undefined,
            FrequencyLineAnalysisParametersTableDefinition.Instance,
            DatabaseFrequencyLineAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
             (StandardDataRepositoryContentIdentifierProvider.OrbitAnalysisParameterDataRepositoryContentIdentifier,
              DataType.Undefined,
              OrbitAnalysisParametersTableDefinition.Instance,
              DatabaseOrbitAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
             (StandardDataRepositoryContentIdentifierProvider.PhasorAnalysisParameterDataRepositoryContentIdentifier,
              DataType.Undefined,
              PhasorAnalysisParametersTableDefinition.Instance,
              DatabasePhasorAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.ScalarAnalysisParameterDataRepositoryContentIdentifier,
             DataType.Undefined,
             ScalarAnalysisParametersTableDefinition.Instance,
             DatabaseScalarAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
            (StandardDataRepositoryContentIdentifierProvider.SpectrumAnalysisParameterDataRepositoryContentIdentifier,
             DataType.Undefined,
             SpectrumAnalysisParametersTableDefinition.Instance,
             DatabaseSpectrumAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
             (StandardDataRepositoryContentIdentifierProvider.WaveformAnalysisParameterDataRepositoryContentIdentifier,
              DataType.Undefined,
              WaveformAnalysisParametersTableDefinition.Instance,
              DatabaseWaveformAnalysisParameterDataTypeFactory.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
             (StandardDataRepositoryContentIdentifierProvider.VectorAnalysisParameterDataRepositoryContentIdentifier,
              DataType.Undefined,
              VectorAnalysisParametersTableDefinition.Instance,
              DatabaseVectorAnalysisParameterDataTypeFactory.Instance);

            // General information also uses DataType.Undefined but is not an analysis parameter
            // kind. It is the last content identifier registered.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier
           (StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier,
            DataType.Undefined,
            GeneralInformationTableDefinition.Instance,
            DatabaseGeneralInformationDataTypeFactory.Instance);

            // The repository type key comes from DatabaseDataRepositoryIdentifier. Both format
            // arrays passed here are identical, and each holds only the CSV copy format.
            CopyFormatManager.Instance.RegisterRepositoryFormat
            (DatabaseDataRepositoryIdentifier.DataRepositoryType,
             new[] {CopyFormat.CsvCopyFormat},
             new[]  {CopyFormat.CsvCopyFormat });       
        }
    }
}
