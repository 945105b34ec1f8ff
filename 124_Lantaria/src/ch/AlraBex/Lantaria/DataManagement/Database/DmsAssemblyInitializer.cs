/*
 * Registers seven DMS content kinds with DataRepositoryContentIdentifierProvider, one call per
 * kind. Each call pairs an identifier from DmsDataRepositoryContentIdentifierProvider with a data
 * type, the table or view definition singleton that supplies that type, and a matching CSV package
 * database map singleton.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    using ch.AlraBex.Lantaria.DataRepository.Database;
    using ch.AlraBex.Lantaria.DataRepository.Database.Dms;
    using ch.AlraBex.Lantaria.DataRepository.Dms;
    using ch.AlraBex.Lantaria.Initialization;

    /// <summary>
    /// Implements IAssemblyInitializer, so its only work happens inside InitializeAssembly.
    /// </summary>
    internal class DmsAssemblyInitializer : IAssemblyInitializer
    {
        /// <summary>
        /// Makes one registration call per content kind, so seven in all; adding a DMS kind means
        /// adding a matching call here.
        /// </summary>
        public void InitializeAssembly()
        {
            // The data type is read from the same definition instance that is passed next, so the
            // registered type and definition cannot disagree.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsFrequencyLineDataRepositoryContentIdentifier, DmsFrequencyLineDataTableDefinition.Instance.DataType, DmsFrequencyLineDataTableDefinition.Instance, DmsFrequencyLineCsvPackageDatabaseMap.Instance);
            // Orbit is the one kind registered with a view definition rather than a table
            // definition.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsOrbitDataRepositoryContentIdentifier, DmsOrbitViewDefinition.Instance.DataType, DmsOrbitViewDefinition.Instance, DmsOrbitCsvPackageDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsPhasorDataRepositoryContentIdentifier, DmsPhasorDataTableDefinition.Instance.DataType, DmsPhasorDataTableDefinition.Instance, DmsPhasorCsvPackageDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsScalarDataRepositoryContentIdentifier, DmsScalarDataTableDefinition.Instance.DataType, DmsScalarDataTableDefinition.Instance, DmsScalarCsvPackageDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsSpectrumDataRepositoryContentIdentifier, DmsSpectrumTableDefinition.Instance.DataType, DmsSpectrumTableDefinition.Instance, DmsSpectrumCsvPackageDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsVectorDataRepositoryContentIdentifier, DmsVectorDataTableDefinition.Instance.DataType, DmsVectorDataTableDefinition.Instance, DmsVectorCsvPackageDatabaseMap.Instance);
            // Spectrum and waveform use singletons named TableDefinition rather than
            // DataTableDefinition, but they are registered in the same way.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier, DmsWaveformTableDefinition.Instance.DataType, DmsWaveformTableDefinition.Instance, DmsWaveformCsvPackageDatabaseMap.Instance);
        }
    }
}
