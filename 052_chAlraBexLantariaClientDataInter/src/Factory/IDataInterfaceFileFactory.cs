/*
 * Opens a data interface from a file path and returns any errors through an out parameter.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public interface IDataInterfaceFileFactory
    {
        bool TryCreateDataInterface(string dataInterfaceFilePath, out IDataInterface dataInterface, out DataInterfaceProviderErrorInfos dataInterfaceProviderErrorInfos);
    }
}
