using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Configuration source allowing access configuration on a reachable device.
    /// </summary>
    public class DeviceDataInterfaceProjectConfigurationSource
        : DataInterfaceProjectConfigurationSource
    {
        /// <inheritdoc />
        public DeviceDataInterfaceProjectConfigurationSource(IDataInterface dataInterface) 
            : base(dataInterface)
        {
        }
    }
}
