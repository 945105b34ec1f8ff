using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConfigurationsGetter;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature;

public class DeviceSignatureViewModelParameters : IViewModelCreatorParameters
{
    public DeviceSignatureViewModelParameters(ISignableDevice device, DeviceSignerConfigurationInformation deviceConfiguration)
    {
        Device = device;
        DeviceConfiguration = deviceConfiguration;
    }

    public ISignableDevice Device { get; }

    public DeviceSignerConfigurationInformation DeviceConfiguration { get; }
}
