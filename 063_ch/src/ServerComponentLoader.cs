/*
 * Implements the component loader contract so that calling Initialize hands the server GUI
 * factory-factory's shared Instance to the provider's Register method.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory;

internal class ServerComponentLoader : IDataInterfaceComponentLoader
{
    public void Initialize()
    {
        GuiDataInterfaceFactoryFactoryProvider.Register(ServerGuiDataInterfaceFactoryFactory.Instance);
    }
}
