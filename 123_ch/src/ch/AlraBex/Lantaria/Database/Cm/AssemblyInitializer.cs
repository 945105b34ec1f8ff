/*
 * Registers the three Cm data tables (frequency line, scalar and spectrum) with two shared
 * providers when the assembly is initialized. InitializeAssembly first records, for all three
 * tables, a localized display name, the table's data type and the Cm package id with
 * DatabaseLocalizedTableNameProvider. It then maps each Cm CSV package identifier to the same
 * table definition and to a database map whose SelectFields lists that table's CSV columns in
 * index order. Each map is a single static instance, so every lookup shares one map per table.
 */
using ch.AlraBex.Lantaria.DataManagement.Cm;
using ch.AlraBex.Lantaria.DataManagement.Cm.Properties;
using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataManagement.Database.Cm;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Cm;
using ch.AlraBex.Lantaria.Initialization;


namespace ch.AlraBex.Lantaria.Database.Cm
{
    /// <summary>
    /// Assembly initializer.
    /// </summary>
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        #region IAssemblyInitializer implementation

        /// <summary>
        /// Initalize this assembly.
        /// </summary>
        public void InitializeAssembly()
        {
            // Each name registration passes the same table definition twice: once as
            // ITableDefinition, and once cast to DataTableDefinition to read its DataType.
            DatabaseLocalizedTableNameProvider.RegisterTableName(
                CmFrequencyLineTableDefinition.Instance as ITableDefinition,
                Resources.DataType_CmFrequencyLineData,
                (CmFrequencyLineTableDefinition.Instance as DataTableDefinition).DataType,
                CmGlobalProvider.PackageId);

            DatabaseLocalizedTableNameProvider.RegisterTableName(
                CmScalarTableDefinition.Instance as ITableDefinition,
                Resources.DataType_CmScalarData,
                (CmScalarTableDefinition.Instance as DataTableDefinition).DataType,
                CmGlobalProvider.PackageId);

            DatabaseLocalizedTableNameProvider.RegisterTableName(
                CmSpectrumTableDefinition.Instance as ITableDefinition,
                Resources.DataType_CmSpectrumData,
                (CmSpectrumTableDefinition.Instance as DataTableDefinition).DataType,
                CmGlobalProvider.PackageId);

            // The map passed here fixes the CSV column order, taken by index from the map's
            // SortedList: Timestamp, Id, Revision, Amplitude, Frequency, SeverityLevel,
            // SpeedValue, Flags.
            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                CmCsvTransferablePackageIdentifierProvider.CmFrequencyLineCsvTransferablePackageIdentifier,
                CmFrequencyLineTableDefinition.Instance as ITableDefinition,
                CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap.Instance as ICsvTransferablePackageDefinitionDatabaseMap);

            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                CmCsvTransferablePackageIdentifierProvider.CmScalarCsvTransferablePackageIdentifier,
                CmScalarTableDefinition.Instance as ITableDefinition,
                CmScalarCsvTransferablePackageDefinitionDatabaseMap.Instance as ICsvTransferablePackageDefinitionDatabaseMap);

            // Spectrum rows carry the widest column set, eleven fields, adding SpectrumSize, the
            // three sampling settings and HasSpeed.
            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(
                CmCsvTransferablePackageIdentifierProvider.CmSpectrumCsvTransferablePackageIdentifier,
                CmSpectrumTableDefinition.Instance as ITableDefinition,
                CmSpectrumCsvTransferablePackageDefinitionDatabaseMap.Instance as ICsvTransferablePackageDefinitionDatabaseMap);
        }

        #endregion // IAssemblyInitializer implementation
    }
}
