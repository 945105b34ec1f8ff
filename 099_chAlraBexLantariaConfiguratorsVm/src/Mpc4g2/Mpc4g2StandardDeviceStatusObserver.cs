/*
 * Standard, non-SIL variant of the MPC4 status observer. It uses the standard status driver and
 * does not compare IOC4 serial numbers. It builds the expected device CRC and CymeDor hash from
 * the standard protection configuration. It keeps the base signature state, NotSupported.
 */
using System;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class Mpc4g2StandardDeviceStatusObserver : Mpc4g2DeviceStatusObserver
    {
        public Mpc4g2StandardDeviceStatusObserver(IXnpDevice device)
            : base(device)
        {
        }

        protected override Mpc4g2XnpStandaloneStatusDriver CreateStatusDriver(Mpc4g2Device module,
            TimeSpan updateRate)
        {
            return new Mpc4g2StandardXnpStandaloneStatusDriver(module, updateRate);
        }

        protected override bool IsIoc4SerialNumberIdentical(IXnpDevice device, string serialNumber)
        {
            // The standard variant does no IOC4 comparison, so this step of the activation check
            // never yields Critical.
            return true;
        }

        protected override void GetDeviceConfiguration(IXnpDevice device, int configId, out uint deviceConfigurationCrc, out string cymedorConfigurationHash)
        {
            // Only an Mpc4g2StandardDevice can be written with the standard protection
            // configuration; any other device throws NotSupportedException.
            if (!(device is Mpc4g2StandardDevice module))
            {
                throw new NotSupportedException();
            }

            // One timestamp goes to both writers, so the device and CymeDor configurations are
            // produced for the same instant.
            var now = DateTime.Now;
            var deviceConfiguration = Mpc4g2StandardDeviceProtectionConfiguration.Instance.WriteForDevice(module, now, configId);
            var cymeDorConfiguration = Mpc4g2StandardDeviceProtectionConfiguration.Instance.WriteForCymeDor(module, now);
            // The resulting CRC and hash are compared with the reported values in
            // GetActivationDeviceStatus.
            Mpc4g2SerializationHelper.GetDeviceConfigurationInformation(deviceConfiguration, out deviceConfigurationCrc);
            Mpc4g2SerializationHelper.GetCymeDorConfigurationInformation(cymeDorConfiguration, out cymedorConfigurationHash);
        }
    }
}
