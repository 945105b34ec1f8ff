/*
 * Registers OPC data with the shared database providers during assembly initialization. It first
 * registers a localized table name for the OPC data table, then a CSV transferable package
 * identifier. Both registrations use the same table definition instance.
 */
using c = ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataManagement.Opc;
using ch.AlraBex.Lantaria.DataManagement.Opc.Properties;
using ch.AlraBex.Lantaria.DataRepository.Database.Opc;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Opc;


namespace ch.AlraBex.Lantaria.Database.Opc
{
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        #region IAssemblyInitializer Members

        public void InitializeAssembly()
        {
            // The resource string supplies the localized display name; the table's data type and
            // the OPC package id go with it.
            c.DatabaseLocalizedTableNameProvider.RegisterTableName(OpcDataTableDefinition.Instance, DataManagement.Opc.Properties.Resources.DataType_OpcData, OpcDataTableDefinition.Instance.DataType, OpcGlobalProvider.PackageId);

            // Links the OPC CSV identifier to the OPC table and to the map's ordered seven-column
            // select list.
            c.CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(OpcCsvTransferablePackageIdentifierProvider.OpcDataCsvTransferablePackageDataIdentifier, OpcDataTableDefinition.Instance, DataManagement.Database.Opc.OpcCsvTransferablePackageDefinitionDatabaseMap.Instance);
        }

        #endregion
    }
}
