namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// This class is used to initialize the Assembly.  <br />
/// It will be automatically called by the framework
/// </summary>
internal class CmAssemblyInitializer : Initialization.IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        // Registration happens once at load, so CM scalar and frequency line exports can be
        // reduced before any export asks for a reducer.
        CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(CmCsvTransferablePackageReducerFactory.Instance);
    }
}
