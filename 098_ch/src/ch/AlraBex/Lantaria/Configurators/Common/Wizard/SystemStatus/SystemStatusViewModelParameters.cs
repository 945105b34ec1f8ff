using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus
{
    /// <summary>
    /// Parameter used to display the system status wizard page
    /// </summary>
    public class SystemStatusViewModelParameters : IViewModelCreatorParameters
    {
        /// <summary>
        /// Gets the hardwaredevice to add to the dashboard (can be null to display not scanned devices)
        /// </summary>
        public HardwareDevice HardwareDevice { get; }

        /// <summary>
        /// Gets the action to subscribe to modification of selecting state
        /// </summary>
        public Action<IConnectableDevice> SelectedDeviceChangedCallback { get; }

        /// <summary>
        /// Gets a flag indicating if the global system status should be displayed 
        /// </summary>
        public bool DisplayGlobalStatus { get; }

        /// <inheritdoc />
        public SystemStatusViewModelParameters(HardwareDevice hardwareDevice, bool displayGlobalStatus, Action<IConnectableDevice> selectedDeviceChangedCallback = null)
        {
            // May be null so that the page lists devices that have not been scanned.
            HardwareDevice = hardwareDevice;
            DisplayGlobalStatus = displayGlobalStatus;
            SelectedDeviceChangedCallback = selectedDeviceChangedCallback;
        }
    }
}
