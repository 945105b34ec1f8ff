/*
 * Registers six Hydro content identifiers with the shared DataRepositoryContentIdentifierProvider.
 * Each identifier is paired with three things: its data type, its table definition singleton and
 * its database map singleton. InitializeAssembly makes one registration call per table, one after
 * another. Reading each map's Instance here triggers that class's static field initializer, so
 * every map builds its field list from StringTable by the time it is registered.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hydro;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// Has no fields of its own, so running it more than once repeats the same six registrations
    /// with the same singleton arguments.
    /// </summary>
    internal class HydroAssemblyInitializer : IAssemblyInitializer
    {
        /// <summary>
        /// Every call pairs an identifier with the definition and map sharing its table name.
        /// Nothing here checks that pairing, so copying a block for a new table must change all
        /// four arguments together.
        /// </summary>
        public void InitializeAssembly()
        {
            // DataType is read from the same definition Instance passed as the third argument, so
            // the registered type and definition always agree for one identifier.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                HydroDataRepositoryContentIdentifierProvider.HydroLayerRotorDataRepositoryContentIdentifier,
                HydroLayerRotorDataTableDefinition.Instance.DataType,
                HydroLayerRotorDataTableDefinition.Instance,
                HydroLayerRotorDataDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                HydroDataRepositoryContentIdentifierProvider.HydroPoleDataRepositoryContentIdentifier,
                HydroPoleDataTableDefinition.Instance.DataType,
                HydroPoleDataTableDefinition.Instance,
                HydroPoleDataDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                HydroDataRepositoryContentIdentifierProvider.HydroRotorDataRepositoryContentIdentifier,
                HydroRotorDataTableDefinition.Instance.DataType,
                HydroRotorDataTableDefinition.Instance,
                HydroRotorDataDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                HydroDataRepositoryContentIdentifierProvider.HydroScalarDataRepositoryContentIdentifier,
                HydroScalarDataTableDefinition.Instance.DataType,
                HydroScalarDataTableDefinition.Instance,
                HydroScalarDataDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                HydroDataRepositoryContentIdentifierProvider.HydroStatorShapeWaveformDataRepositoryContentIdentifier,
                HydroStatorShapeWaveformDataTableDefinition.Instance.DataType,
                HydroStatorShapeWaveformDataTableDefinition.Instance,
                HydroStatorShapeWaveformDataDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(
                HydroDataRepositoryContentIdentifierProvider.HydroVectorDataRepositoryContentIdentifier,
                HydroVectorDataTableDefinition.Instance.DataType,
                HydroVectorDataTableDefinition.Instance,
                HydroVectorDataDatabaseMap.Instance);
        }
    }
}
