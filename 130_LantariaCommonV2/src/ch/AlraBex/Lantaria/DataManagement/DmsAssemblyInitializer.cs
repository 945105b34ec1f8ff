/*
 * Registers the DMS reducer factory singleton with the CSV package reducer provider when the
 * assembly initializes.
 */
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement;

internal class DmsAssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(DmsCsvTransferablePackageReducerFactory.Instance);
    }
}
