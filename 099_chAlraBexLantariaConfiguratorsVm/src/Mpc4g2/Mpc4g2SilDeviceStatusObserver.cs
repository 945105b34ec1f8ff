/*
 * SIL variant of the MPC4 status observer. It uses the SIL status driver and compares the reported
 * IOC4 serial number with the model. It builds the expected device CRC and CymeDor hash from the
 * SIL protection configuration. It also adds a signature state derived from the unlock button, the
 * operating mode and the validity of the configuration signature.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class Mpc4g2SilDeviceStatusObserver : Mpc4g2DeviceStatusObserver
    {
        public Mpc4g2SilDeviceStatusObserver(IXnpDevice device)
            : base(device)
        {
        }

        protected override DeviceOperationStatus GetSignatureDeviceStatus()
        {
            // The first two checks match the activation logic, so both states agree while
            // initializing or when an update is needed.
            if (DeviceStatus == null)
            {
                return DeviceOperationStatus.Initializing;
            }

            if (DeviceStatus.IsFirmwareCompatible is CompatibilityResult.TooOld or CompatibilityResult.TooRecent)
            {
                return DeviceOperationStatus.UpdateRequired;
            }

            // The signature fields exist only on Mpc4g2SilDeviceStatus; any other status type
            // throws InvalidOperationException.
            if (DeviceStatus is not Mpc4g2SilDeviceStatus status)
            {
                throw new InvalidOperationException($"Can't get signature status of device because status '{DeviceStatus.DeviceStatusType} is invalid.");
            }

            // If the unlock button is not active, the signature is Ok whatever the mode.
            if (!status.UnlockButtonStatus)
            {
                return DeviceOperationStatus.Ok;
            }

            // Button active outside Maintenance gives LimitedByOperationMode; in Maintenance the
            // result depends on signature validity, for example valid gives Ok and invalid gives
            // Warning.
            if (status.OperatingMode != Mpc4g2OperatingMode.Maintenance)
            {
                return DeviceOperationStatus.LimitedByOperationMode;
            }

            if (status.ConfigurationSignatureValidity)
            {
                return DeviceOperationStatus.Ok;
            }

            return DeviceOperationStatus.Warning;
        }

        protected override Mpc4g2XnpStandaloneStatusDriver CreateStatusDriver(Mpc4g2Device module,
            TimeSpan updateRate)
        {
            return new Mpc4g2SilXnpStandaloneStatusDriver(module, updateRate);
        }

        protected override bool IsIoc4SerialNumberIdentical(IXnpDevice device, string serialNumber)
        {
            // Only an Mpc4g2SilDevice has an IOC4 serial number to compare; any other device
            // throws NotSupportedException.
            if (!(device is Mpc4g2SilDevice module))
            {
                throw new NotSupportedException();
            }

            return module.Ioc4SerialNumber == serialNumber;
        }

        protected override void GetDeviceConfiguration(IXnpDevice device, int configId,
            out uint deviceConfigurationCrc, out string cymedorConfigurationHash)
        {
            if (!(device is Mpc4g2SilDevice module))
            {
                throw new NotSupportedException();
            }

            // One timestamp goes to both writers, so the device and CymeDor configurations are
            // produced for the same instant.
            var now = DateTime.Now;
            // Only the device configuration receives configId; the CymeDor writer gets only the
            // module and the timestamp.
            var deviceConfiguration= Mpc4g2SilDeviceProtectionConfiguration.Instance.WriteForDevice(module, now, configId);
            var cymeDorConfiguration = Mpc4g2SilDeviceProtectionConfiguration.Instance.WriteForCymeDor(module, now);
            // The helper computes the expected CRC and hash that GetActivationDeviceStatus
            // compares with the reported ones.
            Mpc4g2SerializationHelper.GetDeviceConfigurationInformation(deviceConfiguration, out deviceConfigurationCrc);
            Mpc4g2SerializationHelper.GetCymeDorConfigurationInformation(cymeDorConfiguration, out cymedorConfigurationHash);
        }
    }
}
