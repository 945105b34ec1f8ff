using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Vm600.Readback;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.SystemsBrowser
{
    public class SystemsBrowserViewModel : LantariaViewModel, IDisposable
    {
        #region fields

        private const string CLIENT_NAME = "SystemsBrowser";

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(SystemsBrowserViewModel).FullName);

        private readonly object _lock = new object();

        private readonly DeviceTypeInformationProvider _deviceTypeInformationProvider = new DeviceTypeInformationProvider();

        private readonly List<INetworkNodeProvider<INetworkNode>> _networkNodeProviders = new List<INetworkNodeProvider<INetworkNode>>();

        private bool _disposed;

        #endregion

        #region properties

        public ObservableCollection<SystemsBrowserSystemNodeViewModel> Systems { get; } = new ObservableCollection<SystemsBrowserSystemNodeViewModel>();

        public IEnumerable<SystemsBrowserNodeViewModel> SelectedNodes
        {
            get => GetValue<IEnumerable<SystemsBrowserNodeViewModel>>(nameof(SelectedNodes));
            set
            {
                if (SetValue(value, nameof(SelectedNodes)))
                {
                    SelectedDiscoveredDevicesIdentifiers = GetSelectedDevices(value).Select(d => d.DiscoveredDeviceIdentifier).Distinct().ToArray();
                }
            }
        }

        public IEnumerable<DiscoveredDeviceIdentifier> SelectedDiscoveredDevicesIdentifiers
        {
            get => GetValue<IEnumerable<DiscoveredDeviceIdentifier>>(nameof(SelectedDiscoveredDevicesIdentifiers));
            private set => SetValue(value, nameof(SelectedDiscoveredDevicesIdentifiers));
        }

        #endregion

        #region constructors

        public SystemsBrowserViewModel()
        {
            foreach (INetworkNodeProvider<INetworkNode> provider in _deviceTypeInformationProvider.GetNetworkNodeProviders())
            {
                _networkNodeProviders.Add(provider);
                provider.NetworkNodeFound += OnNetworkNodeFound;
                provider.NetworkNodeLost += OnNetworkNodeLost;
                try
                {
                    provider.StartDiscovery();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to start the discovery of {0}.", provider.NetworkNodeProviderIdentifier);
                }
            }
        }

        #endregion

        #region public methods

        public void Dispose()
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
            }
            foreach (INetworkNodeProvider<INetworkNode> provider in _networkNodeProviders)
            {
                provider.NetworkNodeFound -= OnNetworkNodeFound;
                provider.NetworkNodeLost -= OnNetworkNodeLost;
                try
                {
                    provider.StopDiscovery();
                    provider.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to stop the discovery of {0}.", provider.NetworkNodeProviderIdentifier);
                }
            }
            _networkNodeProviders.Clear();
        }

        #endregion

        #region other methods

        private void OnNetworkNodeFound(INetworkNodeProvider provider, EventArgs<INetworkNode> args)
        {
            INetworkNode networkNode = args.Data;
            if (!TryGetMainServiceType(networkNode, out NetworkNodeServiceType mainServiceType))
            {
                return;
            }
            if (!_deviceTypeInformationProvider.TryGetDeviceTypeInformation((INetworkNodeProvider<INetworkNode>)provider, networkNode, out DeviceTypeInformation deviceTypeInformation))
            {
                return;
            }
            var identifier = new DiscoveredDeviceIdentifier(networkNode, deviceTypeInformation);
            Task.Run(() => ReadCardLocation(identifier, mainServiceType));
        }

        private void OnNetworkNodeLost(INetworkNodeProvider provider, EventArgs<INetworkNode> args)
        {
            INetworkNode networkNode = args.Data;
            InvokeOnUi(() =>
            {
                foreach (SystemsBrowserSystemNodeViewModel system in Systems.ToArray())
                {
                    foreach (SystemsBrowserDeviceNodeViewModel device in system.Devices.Where(d => Equals(d.DiscoveredDeviceIdentifier.NetworkNode?.Identifier, networkNode.Identifier)).ToArray())
                    {
                        system.Devices.Remove(device);
                    }
                    if (system.Devices.Count == 0)
                    {
                        Systems.Remove(system);
                    }
                }
            });
        }

        private void ReadCardLocation(DiscoveredDeviceIdentifier identifier, NetworkNodeServiceType mainServiceType)
        {
            Guid rackId = Guid.Empty;
            string rackName = string.Empty;
            string rackType = string.Empty;
            int slotId = -1;
            try
            {
                using XnpTcpSocket socket = DeviceConnector.Connect(identifier.NetworkNode.Identifier, mainServiceType, Mpc4g2MessageFactory.ResponseFactory, CLIENT_NAME);
                DeviceStatus status = identifier.NetworkNode is Mpc4g2SilNetworkNode
                    ? new Mpc4g2SilDeviceInfoGetter(socket, identifier.SerialNumber).ReadStatus()
                    : new Mpc4g2StandardDeviceInfoGetter(socket, identifier.SerialNumber).ReadStatus();
                slotId = (int)status.SlotId;
                DeviceSplitConfigurationInfo configuration = GetProtectionConfiguration.Execute(socket);
                if (!string.IsNullOrEmpty(configuration?.CymedorConfiguration))
                {
                    var readback = ConfigurationPersistanceManager.Instance.Load<Vm600DeviceReadbackConfiguration>(XDocument.Parse(configuration.CymedorConfiguration), out _, out _, true, false);
                    if (readback?.Vm600Rack != null)
                    {
                        rackId = readback.Vm600Rack.Id;
                        rackName = readback.Vm600Rack.Name;
                        rackType = readback.Vm600Rack.RackType.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }
                _logger.Warning("Unable to read the rack and slot of {0}: {1}", identifier.SerialNumber, ex.Message);
            }
            InvokeOnUi(() => AddDevice(identifier, rackId, rackName, rackType, slotId));
        }

        private void AddDevice(DiscoveredDeviceIdentifier identifier, Guid rackId, string rackName, string rackType, int slotId)
        {
            if (_disposed)
            {
                return;
            }
            SystemsBrowserSystemNodeViewModel system = Systems.FirstOrDefault(s => s.RackId == rackId);
            if (system == null)
            {
                system = new SystemsBrowserSystemNodeViewModel(rackId, rackName, rackType);
                Systems.Add(system);
            }
            var device = new SystemsBrowserDeviceNodeViewModel(identifier, slotId);
            if (system.Devices.Contains(device))
            {
                return;
            }
            int index = 0;
            while (index < system.Devices.Count && system.Devices[index].SlotId <= slotId)
            {
                index++;
            }
            system.Devices.Insert(index, device);
        }

        private static IEnumerable<SystemsBrowserDeviceNodeViewModel> GetSelectedDevices(IEnumerable<SystemsBrowserNodeViewModel> nodes)
        {
            if (nodes == null)
            {
                yield break;
            }
            foreach (SystemsBrowserNodeViewModel node in nodes)
            {
                if (node is SystemsBrowserSystemNodeViewModel system)
                {
                    foreach (SystemsBrowserDeviceNodeViewModel device in system.Devices)
                    {
                        yield return device;
                    }
                }
                else if (node is SystemsBrowserDeviceNodeViewModel device)
                {
                    yield return device;
                }
            }
        }

        private static bool TryGetMainServiceType(INetworkNode networkNode, out NetworkNodeServiceType mainServiceType)
        {
            switch (networkNode)
            {
                case Mpc4g2SilNetworkNode:
                    mainServiceType = Mpc4g2SilNetworkNode.MainServiceType;
                    return true;
                case Mpc4g2StandardNetworkNode:
                    mainServiceType = Mpc4g2StandardNetworkNode.MainServiceType;
                    return true;
                default:
                    mainServiceType = null;
                    return false;
            }
        }

        private static void InvokeOnUi(Action action)
        {
            if (Application.Current == null || Application.Current.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(action);
            }
        }

        #endregion
    }
}
