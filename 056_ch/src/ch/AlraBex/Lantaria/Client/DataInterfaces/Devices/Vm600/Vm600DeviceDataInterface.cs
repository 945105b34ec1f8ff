using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Vm600.Readback;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
    internal class Vm600DeviceDataInterface
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Vm600DeviceDataInterface));

        private readonly ConcurrentBag<Vm600DeviceInformation> _successfullyReadDevices = new ConcurrentBag<Vm600DeviceInformation>();

        private readonly ConcurrentBag<Vm600DeviceInformation> _failedReadDevices = new ConcurrentBag<Vm600DeviceInformation>();

        public event Action<object, ResultInfo> DeviceReadChangeEvent;

        public IEnumerable<Vm600DeviceInformation> SuccessfullyReadDevices => _successfullyReadDevices;

        public IEnumerable<Vm600DeviceInformation> FailedReadDevices => _failedReadDevices;

        public void ReadConfigurations(IEnumerable<(Vm600DeviceSubDataInterface subDataInterface, string DeviceName, DeviceSplitConfigurationInfo configuration, int configurationId, int connectivityManagementConfigurationId, int minimumSchemaVersionForReadback)> devicesConfigurations)
        {
            foreach (var deviceConfiguration in devicesConfigurations)
            {
                ReadConfiguration(new Vm600DeviceInformation(deviceConfiguration.subDataInterface, deviceConfiguration.DeviceName, deviceConfiguration.configuration,
                                                             deviceConfiguration.configurationId, deviceConfiguration.connectivityManagementConfigurationId, deviceConfiguration.minimumSchemaVersionForReadback));
            }
        }

        private void ReadConfiguration(Vm600DeviceInformation deviceInformation)
        {
            try
            {
                if (!deviceInformation.TryExtractConfiguration(out var configTooOld) || deviceInformation.CymeDorDeviceConfiguration == null)
                {
                    Fail(deviceInformation, configTooOld ? Properties.Resources.ReaderResult_ConfigurationTooOld : Properties.Resources.ReaderResult_ConfigurationNotValid);
                    return;
                }

                var readbackElementName = global::ch.AlraBex.Lantaria.Vm600.LantariaResourceIdStorage.ElementNames._Vm600DevReadbackCfg;
                var readbackElement = deviceInformation.CymeDorDeviceConfiguration.Descendants().FirstOrDefault(e => e.Name.LocalName == readbackElementName);
                if (readbackElement == null)
                {
                    Fail(deviceInformation, Properties.Resources.ReaderResult_ConfigurationNotValid);
                    return;
                }

                var readback = ConfigurationPersistanceManager.Instance.Load<Vm600DeviceReadbackConfiguration>(new XDocument(readbackElement), out _, out _, true, false);
                if (readback?.Device == null || readback.Vm600Rack == null)
                {
                    Fail(deviceInformation, Properties.Resources.ReaderResult_ConfigurationNotValid);
                    return;
                }

                deviceInformation.ReadDevice = readback.Device;
                deviceInformation.ReadSystem = readback.Vm600Rack;
                deviceInformation.DeviceSlotNumber = readback.ModuleSlotNumber;
                deviceInformation.ActivationDateTime = readback.ActivationDateTime;
                deviceInformation.DeviceSerializationVersion = readback.DeviceSerializationVersion;
                deviceInformation.SensorChains = readback.SensorChains;
                _successfullyReadDevices.Add(deviceInformation);
                DeviceReadChangeEvent?.Invoke(deviceInformation.Source, new ResultInfo(deviceInformation.Name, Result.Information));
            }
            catch (Exception exception)
            {
                _logger.Warning(exception);
                Fail(deviceInformation, Properties.Resources.ReaderResult_ConfigurationNotValid);
            }
        }

        private void Fail(Vm600DeviceInformation deviceInformation, string format)
        {
            _failedReadDevices.Add(deviceInformation);
            DeviceReadChangeEvent?.Invoke(deviceInformation.Source, new ResultInfo(string.Format(format, deviceInformation.Name), Result.Error));
        }
    }
}
