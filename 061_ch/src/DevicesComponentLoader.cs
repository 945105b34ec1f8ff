/*
 * Registers the devices GUI data interface factory factory singleton with the shared provider
 * whenever this component loader is initialized.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;

internal class DevicesComponentLoader : IDataInterfaceComponentLoader
{
    public void Initialize()
    {
        GuiDataInterfaceFactoryFactoryProvider.Register(DevicesGuiDataInterfaceFactoryFactory.Instance);

    }
}
