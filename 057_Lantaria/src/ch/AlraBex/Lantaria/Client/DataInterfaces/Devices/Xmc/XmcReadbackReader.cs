using System.Collections.Concurrent;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal class XmcReadbackReader
    {
        internal class ReadDeviceInformation
        {
            public object Source { get; }

            public Vm600RackCompatibleCard ReadDevice { get; }

            public ReadDeviceInformation(object source, Vm600RackCompatibleCard readDevice)
            {
                Source = source;
                ReadDevice = readDevice;
            }
        }

        private readonly ConcurrentBag<ReadDeviceInformation> _successfullyReadDevices = new ConcurrentBag<ReadDeviceInformation>();

        private readonly ConcurrentDictionary<object, Tuple<Vm600RackCompatibleCard, DeviceRackInfo>> _readCards = new ConcurrentDictionary<object, Tuple<Vm600RackCompatibleCard, DeviceRackInfo>>();

        public event Action<object, ResultInfo> DeviceReadChangeEvent;

        public IEnumerable<ReadDeviceInformation> SuccessfullyReadDevices => _successfullyReadDevices;

        public IReadOnlyDictionary<object, Tuple<Vm600RackCompatibleCard, DeviceRackInfo>> ReadCards => _readCards;

        public void ReadConfigurations(IEnumerable<Tuple<object, string, string>> cardsConfigurations)
        {
            foreach (var cardConfiguration in cardsConfigurations)
            {
                ReadConfiguration(cardConfiguration.Item1, cardConfiguration.Item2, cardConfiguration.Item3);
            }
        }

        private void ReadConfiguration(object source, string deviceName, string configuration)
        {
            try
            {
                if (string.IsNullOrEmpty(configuration) || !Vm600DeviceConfiguration.TryReadFromDevice(Encoding.UTF8.GetBytes(configuration), out var cardAndRack) || cardAndRack.Item1 == null)
                {
                    DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_ConfigurationNotValid, deviceName), Result.Error));
                    return;
                }
                _readCards[source] = cardAndRack;
                _successfullyReadDevices.Add(new ReadDeviceInformation(source, cardAndRack.Item1));
                DeviceReadChangeEvent?.Invoke(source, new ResultInfo(deviceName, Result.Information));
            }
            catch (Exception exception)
            {
                _logger.Warning(exception);
                DeviceReadChangeEvent?.Invoke(source, new ResultInfo(string.Format(Properties.Resources.ReaderResult_ConfigurationNotValid, deviceName), Result.Error));
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcReadbackReader));
    }
}
