/*
 * Holds the state for the system signature wizard. This covers the chosen device, the devices to
 * choose from, the signing data read for each signable device and the error messages to display.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConfigurationsGetter;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature;

public class SystemSignatureInformation : ISelectSystemInformation
{
    /// <inheritdoc />
    public SystemSignatureInformation(HardwareDevice selectedHardwareDevice, IEnumerable<HardwareDevice> allHardwareDevices)
    {
        SelectedHardwareDevice = selectedHardwareDevice;
        AllHardwareDevices = allHardwareDevices;
    }

    /// <inheritdoc />
    public HardwareDevice SelectedHardwareDevice { get; set; }

    /// <inheritdoc />
    public IEnumerable<HardwareDevice> AllHardwareDevices { get; }

    /// <summary>
    /// Null until assigned. ConcurrentDictionary allows several threads to add entries for
    /// different devices at the same time.
    /// </summary>
    public ConcurrentDictionary<ISignableDevice, DeviceSignerConfigurationInformation> DeviceConfigurations { get; set; }

    /// <summary>
    /// Created empty together with the object, unlike DeviceConfigurations, which has no initial
    /// value.
    /// </summary>
    public List<ErrorMessageViewModel> ErrorMessages { get; } = [];
}
