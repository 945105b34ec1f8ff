/*
 * Registers the shared hydro reducer factory with the reducer provider when the assembly is
 * initialized.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.Initialization;

internal class HydroDataManagementAssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(HydroCsvTransferablePackageReducerFactory.Instance);
    }
}
