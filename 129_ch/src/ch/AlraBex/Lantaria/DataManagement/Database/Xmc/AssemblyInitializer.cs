/*
 * Registers the Xmc data kinds with two shared registries when the assembly is initialized. For
 * each of ten table definitions, InitializeAssembly first gives DatabaseLocalizedTableNameProvider
 * a localized display name, the definition's DataType and the package id. It then ties a CSV
 * transferable package identifier to the same table definition and to the singleton map that
 * supplies its column list. Each map's Instance is a static readonly field, so reading it here
 * runs that map's constructor unless it has already run.
 */
using ch.AlraBex.Lantaria.DataManagement.Xmc;
using ch.AlraBex.Lantaria.DataManagement.Xmc.Properties;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
   /// <summary>
   /// Reached through IAssemblyInitializer; it holds no state of its own, so its whole effect lies
   /// in the static registries it writes to.
   /// </summary>
   internal class AssemblyInitializer : IAssemblyInitializer
   {
      /// <summary>
      /// Runs the two registration blocks in a fixed order, all table names first and then all CSV
      /// package identifiers, pairing each kind with the same table definition singleton in both
      /// blocks. A second call hands every entry to the registries again; how they treat a repeat
      /// is decided there.
      /// </summary>
      public void InitializeAssembly()
      {
         // Each call passes the table definition, the localized resource text for its data type,
         // the definition's own DataType and the shared Xmc package id, so every table gets its
         // display name under this one package.
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcScalarDataTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcScalarData, XmcScalarDataTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcVectorDataTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcVectorData, XmcVectorDataTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcFullSpectrumTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcFullSpectrumData, XmcFullSpectrumTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcFilteredOrbitTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcFilteredOrbitData, XmcFilteredOrbitTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcPhasorDataTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcPhasorData, XmcPhasorDataTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcSpectrumTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcSpectrumData, XmcSpectrumTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcFrequencyLineDataTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcFrequencyLineData, XmcFrequencyLineDataTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcWaveformTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcWaveformData, XmcWaveformTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcCartesianPairDataTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcCartesianPairData, XmcCartesianPairDataTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);
         DatabaseLocalizedTableNameProvider.RegisterTableName(XmcOrbitTableDefinition.Instance, DataManagement.Xmc.Properties.Resources.DataType_XmcOrbitData, XmcOrbitTableDefinition.Instance.DataType, XmcGlobalProvider.PackageId);

         // Each call links an identifier from XmcCsvTransferablePackageIdentifierProvider with a
         // table definition and a map. The map's SelectFields, and GetUnloadSelectStatement where
         // a map overrides it, decide which columns a CSV transfer of that kind reads.
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcScalarCsvTransferablePackageIdentifier, XmcScalarDataTableDefinition.Instance, XmcScalarCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcVectorCsvTransferablePackageIdentifier, XmcVectorDataTableDefinition.Instance, XmcVectorCsvTransferablePackageDefinitionDatabaseMap.Instance);
         // Reading XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap.Instance builds its
         // join query from the foreign key constraints of XmcFullSpectrumTableDefinition, so that
         // table definition must already list both constraints when this line runs.
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcFullSpectrumCsvTransferablePackageIdentifier, XmcFullSpectrumTableDefinition.Instance, XmcFullSpectrumCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcFilteredOrbitCsvTransferablePackageIdentifier, XmcFilteredOrbitTableDefinition.Instance, XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcPhasorCsvTransferablePackageIdentifier, XmcPhasorDataTableDefinition.Instance, XmcPhasorCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcSpectrumCsvTransferablePackageIdentifier, XmcSpectrumTableDefinition.Instance, XmcSpectrumCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcFrequencyLineCsvTransferablePackageIdentifier, XmcFrequencyLineDataTableDefinition.Instance, XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcWaveformCsvTransferablePackageIdentifier, XmcWaveformTableDefinition.Instance, XmcWaveformCsvTransferablePackageDefinitionDatabaseMap.Instance);
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcCartesianPairCsvTransferablePackageIdentifier, XmcCartesianPairDataTableDefinition.Instance, XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap.Instance);
         // Orbit is the last of the ten kinds; a new kind needs a line in each block to get both a
         // display name and CSV transfer.
         CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(XmcCsvTransferablePackageIdentifierProvider.XmcOrbitCsvTransferablePackageIdentifier, XmcOrbitTableDefinition.Instance, XmcOrbitCsvTransferablePackageDefinitionDatabaseMap.Instance);
      }
   }
}
