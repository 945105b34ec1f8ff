/*
 * Turns periodic status reports from an MPC4 module into two display states, activation and
 * signature, by checking each report against the configured device model. StartNotifications gets
 * a status driver from the subclass, with a one-second update rate, subscribes to it and starts
 * it. Each report replaces DeviceStatus and then calls HandleDeviceStatesUpdated. GetDeviceStates
 * builds its result from that stored report. Subclasses provide the driver, the IOC4 serial
 * comparison and the expected configuration CRC and hash. StopNotifications detaches the driver,
 * then stops and disposes it through MonitoredTask.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public abstract class Mpc4g2DeviceStatusObserver : DeviceStatusObserver
    {
        /// <summary>
        /// Set by StartNotifications and cleared by StopNotifications; null while notifications are
        /// not running.
        /// </summary>
        private Mpc4g2XnpStandaloneStatusDriver _statusDriver;

        /// <summary>
        /// Latest report from the driver; null until the first one arrives, which both status
        /// methods map to Initializing.
        /// </summary>
        protected DeviceStatus DeviceStatus;

        protected abstract bool IsIoc4SerialNumberIdentical(IXnpDevice device, string serialNumber);
        protected abstract void GetDeviceConfiguration(IXnpDevice device, int configId, out uint deviceConfigurationCrc, out string cymedorConfigurationHash);
        protected abstract Mpc4g2XnpStandaloneStatusDriver CreateStatusDriver(Mpc4g2Device module, TimeSpan updateRate);

        protected Mpc4g2DeviceStatusObserver(IXnpDevice device)
            : base(device)
        {
        }

        protected override IDeviceStates GetDeviceStates()
        {
            return new Mpc4g2DeviceStates(DeviceStatus, GetActivationDeviceStatus(), GetSignatureDeviceStatus());
        }

        protected override IDeviceStates GetInactiveDeviceStates()
        {
            // Without a live connection there is no status, and both activation and signature show
            // Disconnected.
            return new Mpc4g2DeviceStates(null, DeviceOperationStatus.Disconnected,
                DeviceOperationStatus.Disconnected);
        }

        protected virtual DeviceOperationStatus GetSignatureDeviceStatus()
        {
            // Base default; the SIL observer overrides this to report a real signature state.
            return DeviceOperationStatus.NotSupported;
        }

        protected override void StartNotifications()
        {
            // The cast throws InvalidCastException if Device is not an Mpc4g2Device.
            _statusDriver = CreateStatusDriver((Mpc4g2Device)Device, TimeSpan.FromSeconds(1));
            // Subscribing before Start means no report raised once the driver runs can arrive
            // without a handler.
            _statusDriver.StatesReceived += OnStatusDriverStatesReceived;
            _statusDriver.Start();
        }

        protected override void StopNotifications()
        {
            // The field is cleared before anything else, so a repeated call returns early and the
            // task below keeps its own reference.
            var statusDriver = _statusDriver;
            _statusDriver = null;

            if (statusDriver == null)
            {
                return;
            }

            // Detaching first stops further reports from updating DeviceStatus while the driver
            // shuts down.
            statusDriver.StatesReceived -= OnStatusDriverStatesReceived;

            // Stop and Dispose run through MonitoredTask.ExecuteTask instead of inline in this
            // method.
            MonitoredTask.ExecuteTask(() =>
            {
                statusDriver.Stop();
                statusDriver.Dispose();
            });
        }

        /// <summary>
        /// Determines the global status of the device based on the MPC (4) internal status and the expected configuration.
        /// The idea is to return the most relevant status to the user.
        /// </summary>
        private DeviceOperationStatus GetActivationDeviceStatus()
        {
            // Checks run in order and the first match wins; for example, firmware that is TooOld
            // together with a wrong slot gives UpdateRequired, not Critical.
            if (DeviceStatus == null)
            {
                return DeviceOperationStatus.Initializing;
            }

            if (DeviceStatus.IsFirmwareCompatible is CompatibilityResult.TooOld or CompatibilityResult.TooRecent)
            {
                return DeviceOperationStatus.UpdateRequired;
            }

            // Configuration was not activated or invalid
            if (DeviceStatus.OperatingMode != Mpc4g2OperatingMode.SafeOperational && DeviceStatus.OperatingMode != Mpc4g2OperatingMode.Maintenance)
            {
                return DeviceOperationStatus.LimitedByOperationMode;
            }

            if (DeviceStatus.ProtectionConfigurationStatus == Mpc4g2ConfigurationStatus.Partial)
            {
                return DeviceOperationStatus.Warning;
            }

            // Get the slot number
            var slotId = DeviceStatus.SlotId;
            // The slot the module reports must equal the slot set for it in the model, or the
            // module sits in the wrong place.
            var slotNumber = Device.SlotNumber;
            if (slotId != slotNumber)
            {
                return DeviceOperationStatus.Critical;
            }

            if (!IsMpc4SerialNumberIdentical(Device, DeviceStatus.Mpc4SerialNumber))
            {
                return DeviceOperationStatus.Critical;
            }

            if (!IsIoc4SerialNumberIdentical(Device, DeviceStatus.Ioc4SerialNumber))
            {
                return DeviceOperationStatus.Critical;
            }

            // Builds the expected configuration from the model for the config id the device
            // reports, so both sides are compared for the same configuration.
            GetDeviceConfiguration(Device, DeviceStatus.ConfigId, out var deviceConfigurationCrc, out var cymedorConfigurationHash);

            // If the protection configuration is fully applied, compare the expected vs the current configuration CRC
            if (DeviceStatus.ProtectionConfigurationStatus == Mpc4g2ConfigurationStatus.Full && DeviceStatus.DeviceConfigCrc == deviceConfigurationCrc)
            {
                // A matching CRC with a different CymeDor hash still counts as a mismatch.
                // Running needs both to match.
                if (DeviceStatus.CymeDorConfigHash == cymedorConfigurationHash)
                {
                    return DeviceOperationStatus.Ok;
                }

                return DeviceOperationStatus.ChangeRequest;
            }

            // Reached when protection is not Full or the CRC differs; Maintenance then gives
            // Informative and any other remaining mode gives Ok.
            if (DeviceStatus.OperatingMode == Mpc4g2OperatingMode.Maintenance)
            {
                return DeviceOperationStatus.Informative;
            }

            return DeviceOperationStatus.Ok;
        }

        private void OnStatusDriverStatesReceived(XnpStandaloneStatusDriver sender, EventArgs<IDeviceStatus> args)
        {
            // The cast throws if the driver delivers a status that is not a DeviceStatus.
            DeviceStatus = (DeviceStatus)args.Data;
            HandleDeviceStatesUpdated();
        }

        private bool IsMpc4SerialNumberIdentical(IXnpDevice device, string serialNumber)
        {
            if (!(device is Mpc4g2Device mpc4Device))
            {
                throw new NotSupportedException();
            }

            // Plain string equality: the result is true only for an exact, case-sensitive match,
            // or when both values are null.
            return mpc4Device.SerialNumber == serialNumber;
        }
    }
}
