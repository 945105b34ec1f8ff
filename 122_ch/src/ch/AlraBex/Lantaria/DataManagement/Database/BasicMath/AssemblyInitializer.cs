/*
 * Registers the basic math scalar data table under a localized display name in the standard
 * package, then links a CSV transfer package identifier to that table and its column map. Both
 * calls run when the assembly is initialized.
 */
using ch.AlraBex.Lantaria.DataManagement.BasicMath.Properties;
using ch.AlraBex.Lantaria.DataRepository.Database.BasicMath;
using ch.AlraBex.Lantaria.DataManagement.BasicMath;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Database.BasicMath
{
    internal class AssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            DatabaseLocalizedTableNameProvider.RegisterTableName(BasicMathScalarDataTableDefinition.Instance, DataManagement.BasicMath.Properties.Resources.DataType_BasicMathScalarData, BasicMathScalarDataTableDefinition.Instance.DataType, PackageIdentifier.Standard);

            // The same table definition instance is passed here and at the table name
            // registration, so both registries refer to one table object.
            CsvTransferablePackageIdentifierProvider.RegisterCsvTransferablePackageIdentifier(BasicMathCsvTransferablePackageIdentifierProvider.BasicMathScalarDataCsvTransferablePackageIdentifier, BasicMathScalarDataTableDefinition.Instance, BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap.Instance);
        }
    }
}
