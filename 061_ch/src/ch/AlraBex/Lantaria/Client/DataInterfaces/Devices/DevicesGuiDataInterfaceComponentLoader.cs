using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;

    /// <summary>
    /// Component loader for the devices data interface.
    /// </summary>
    internal class DevicesGuiDataInterfaceComponentLoader : IDataInterfaceComponentLoader
    {
        /// <summary>
        /// Initializes the component loader for the devices data interface.
        /// </summary>
        public void Initialize()
        {
            // Initialize only hands the shared factory instance to the provider; what the provider
            // does with a repeated registration is decided there, not here.
            GuiDataInterfaceFactoryFactoryProvider
                .Register(DevicesGuiDataInterfaceFactoryFactory.Instance);
        }
    }
}
