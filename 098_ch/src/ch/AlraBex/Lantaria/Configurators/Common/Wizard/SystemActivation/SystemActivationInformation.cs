/*
 * Holds the state handed to the system activation wizard and its session. This covers the chosen
 * device, the devices offered for selection, a status per device and the error messages to
 * display.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;

public class SystemActivationInformation : ISelectSystemInformation
{
    /// <inheritdoc />
    public SystemActivationInformation(HardwareDevice selectedHardwareDevice, IEnumerable<HardwareDevice> allHardwareDevices)
    {
        SelectedHardwareDevice = selectedHardwareDevice;
        AllHardwareDevices = allHardwareDevices;
        // Starts empty rather than null, so a status can be added for each device without a null
        // check.
        DeviceStatus = [];
    }

    /// <inheritdoc />
    public HardwareDevice SelectedHardwareDevice { get; set; }

    /// <inheritdoc />
    public IEnumerable<HardwareDevice> AllHardwareDevices { get; }

    public Dictionary<IConnectableDevice, DeviceOperationStatus> DeviceStatus { get; set; }

    public List<ErrorMessageViewModel> ErrorMessages { get; } = [];
}
