/*
 * Registers the hydro measurement tables with two providers when the assembly is initialized. In a
 * first pass it records, for each of six tables, a localized display name, the table's DataType
 * and the hydro package id. A second pass links a CSV transferable package identifier to the same
 * table definition and to the matching CSV map from DataManagement.Database.Hydro. The six tables
 * appear in the same order in both passes. Each CSV registration reads a map's Instance, which
 * requires that map's static initialization to have run and so builds its column list.
 */
namespace ch.AlraBex.Lantaria.Database.Hydro
{
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.DataManagement.Database;
    using ch.AlraBex.Lantaria.DataManagement.Database.Hydro;
    using ch.AlraBex.Lantaria.DataManagement.Hydro;
    using ch.AlraBex.Lantaria.DataManagement.Hydro.Properties;
    using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;
    using ch.AlraBex.Lantaria.Initialization;

    /// <summary>
    /// Holds no fields, so its only effects are the calls InitializeAssembly makes.
    /// </summary>
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        #region Interface IAssemblyInitializer
        /// <summary>
        /// Makes twelve calls, six per provider, using the same six table definition singletons in
        /// each group.
        /// </summary>
        public void InitializeAssembly()
        {
            // The localized name comes from the resource string for the layer rotor data type. The
            // package id is the same HydroGlobalProvider.PackageId for all six tables.
            DatabaseLocalizedTableNameProvider.RegisterTableName(
                HydroLayerRotorDataTableDefinition.Instance,
                Resources.DataType_HydroLayerRotorData,
                HydroLayerRotorDataTableDefinition.Instance.DataType,
                HydroGlobalProvider.PackageId);

            DatabaseLocalizedTableNameProvider.RegisterTableName(
                HydroPoleDataTableDefinition.Instance,
                Resources.DataType_HydroPoleData,
                HydroPoleDataTableDefinition.Instance.DataType,
                HydroGlobalProvider.PackageId);

            DatabaseLocalizedTableNameProvider.RegisterTableName(
                HydroRotorDataTableDefinition.Instance,
                Resources.DataType_HydroRotorData,
                HydroRotorDataTableDefinition.Instance.DataType,
                HydroGlobalProvider.PackageId);

            // The data type argument is passed as written: here and in the next two calls it is
            // the DataType of the table definition being registered.
            DatabaseLocalizedTableNameProvider.RegisterTableName(
                HydroScalarDataTableDefinition.Instance,
                Resources.DataType_HydroScalarData,
                HydroScalarDataTableDefinition.Instance.DataType,
                HydroGlobalProvider.PackageId);

            DatabaseLocalizedTableNameProvider.RegisterTableName(
                HydroStatorShapeWaveformDataTableDefinition.Instance,
                Resources.DataType_HydroStatorShapeWaveformData,
                HydroStatorShapeWaveformDataTableDefinition.Instance.DataType,
                HydroGlobalProvider.PackageId);

            DatabaseLocalizedTableNameProvider.RegisterTableName(
                HydroVectorDataTableDefinition.Instance,
                Resources.DataType_HydroVectorData,
                HydroVectorDataTableDefinition.Instance.DataType,
                HydroGlobalProvider.PackageId);
            
            // Each identifier, table definition and map triple must describe one table. Here all
            // three are for the layer rotor table, and the map's TableDefinition property returns
            // this same table definition.
            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                HydroCsvTransferablePackageIdentifierProvider.HydroLayerRotorCsvTransferablePackageIdentifier,
                HydroLayerRotorDataTableDefinition.Instance,
                HydroLayerRotorCsvTransferablePackageDefinitionDatabaseMap.Instance);

            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                HydroCsvTransferablePackageIdentifierProvider.HydroPoleCsvTransferablePackageIdentifier,
                HydroPoleDataTableDefinition.Instance,
                HydroPoleCsvTransferablePackageDefinitionDatabaseMap.Instance);

            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                HydroCsvTransferablePackageIdentifierProvider.HydroRotorCsvTransferablePackageIdentifier,
                HydroRotorDataTableDefinition.Instance,
                HydroRotorCsvTransferablePackageDefinitionDatabaseMap.Instance);

            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                HydroCsvTransferablePackageIdentifierProvider.HydroScalarCsvTransferablePackageIdentifier,
                HydroScalarDataTableDefinition.Instance,
                HydroScalarCsvTransferablePackageDefinitionDatabaseMap.Instance);

            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                HydroCsvTransferablePackageIdentifierProvider.HydroStatorShapeWaveformCsvTransferablePackageIdentifier,
                HydroStatorShapeWaveformDataTableDefinition.Instance,
                HydroStatorShapeWaveformCsvTransferablePackageDefinitionDatabaseMap.Instance);

            // Last of the six; each table appears once in this pass, in the same order as the name
            // registrations above.
            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                HydroCsvTransferablePackageIdentifierProvider.HydroVectorCsvTransferablePackageIdentifier,
                HydroVectorDataTableDefinition.Instance,
                HydroVectorCsvTransferablePackageDefinitionDatabaseMap.Instance);

        }
        #endregion
    }
}
