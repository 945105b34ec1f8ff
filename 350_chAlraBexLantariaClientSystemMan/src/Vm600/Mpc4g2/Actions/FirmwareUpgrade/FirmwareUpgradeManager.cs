/*
 * Upgrades the firmware of a set of Mpc4g2 device nodes over XNP TCP sockets and reports the
 * outcome for each module to the caller. The constructor records each node's endpoint and name.
 * The compatibility checks compare the Firmware property against the accepted device types and
 * against the component versions read by TryGetFirmwareVersions. A caller is expected to connect,
 * then pair, then upgrade: TryConnectToModules fills the shared socket map, TryPairToModules and
 * TryUpgradeModules work through it, and every failure path, or the end of an upgrade, disconnects
 * and empties it. WaitOnDevicesReconnection then polls each upgraded serial number through network
 * discovery until the module answers with its new versions or the token is cancelled.
 */
using Vm600.Mpc4g2.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetFirmwareVersion;
using ch.AlraBex.Lantaria.Xnp;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;

namespace Vm600.Mpc4g2.Actions.FirmwareUpgrade
{
    /// <summary>
    /// Subclasses supply the XNP message factory, the discovery provider, the node identifier for a
    /// serial number and the powered-up check. The parallel task handling and the connect, pair,
    /// upgrade and reconnect sequence are all in this class.
    /// </summary>
    internal abstract class FirmwareUpgradeManager<TDeviceNode> : ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.IMpc4g2FirmwareUpgrader where TDeviceNode : IMpc4g2DeviceNode
    {
        /// <summary>
        /// Passed to the reboot request, and also used as the client-side sleep in seconds once
        /// every reboot request has returned.
        /// </summary>
        private const byte NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT = 20;
        /// <summary>
        /// Sentinel used on two paths: it is the failure result of TryExtractInterfaceVersion, and
        /// a device component reporting version -1 is rejected by
        /// IsModuleVersionCompatibleWithFirmware as not being in connect mode.
        /// </summary>
        private const int NO_COMPONENT_VERSION_AVAILABLE = -1;

        /// <summary>
        /// Pause before retrying after a missing endpoint, or after a busy, unresponsive or
        /// timed-out module, while waiting for reconnection.
        /// </summary>
        private static readonly TimeSpan _timeBetweenGetFirmwareVersionsRequest = TimeSpan.FromSeconds(2);
        /// <summary>
        /// The same two-second pause, used when the module answered but is not yet powered up.
        /// </summary>
        private static readonly TimeSpan _timeBetweenDeviceOperatingModeRequest = _timeBetweenGetFirmwareVersionsRequest;
        /// <summary>
        /// Timeout given to each discovery attempt for an upgraded module's main service.
        /// </summary>
        private static readonly TimeSpan _moduleResolvingTime = TimeSpan.FromSeconds(10);


        /// <summary>
        /// Device types the loaded firmware may target; checked by
        /// IsModuleTypeCompatibleWithFirmware.
        /// </summary>
        private readonly IEnumerable<Mpc4g2DeviceType> _supportedFirmwareType;

        /// <summary>
        /// Endpoint resolved once per node in the constructor and reused for reading versions and
        /// for connecting, so an address change after construction is not picked up here.
        /// </summary>
        private readonly Dictionary<TDeviceNode, IPEndPoint> _ipEndPointByDeviceNode = new Dictionary<TDeviceNode, IPEndPoint>();
        /// <summary>
        /// Lets the reconnection wait turn a serial number back into the node's display text,
        /// because upgraded modules are found again only by serial number.
        /// </summary>
        private readonly Dictionary<string, string> _deviceNodeNameBySerialNumber = new Dictionary<string, string>();
        /// <summary>
        /// Serial numbers of modules whose firmware transfer returned without error; the only input
        /// of WaitOnDevicesReconnection.
        /// </summary>
        private readonly List<string> _upgradedModuleSerialNumber = new List<string>();

        /// <summary>
        /// Open sessions created by TryConnectToModules and used by pairing and upgrading;
        /// DisconnectModules closes them and empties the map.
        /// </summary>
        private readonly Dictionary<TDeviceNode, XnpTcpSocket> _socketByDevices =
            new Dictionary<TDeviceNode, XnpTcpSocket>();

        /// <summary>
        /// Service type that discovery looks up to find an upgraded module again.
        /// </summary>
        private readonly NetworkNodeServiceType _mainServiceType;
        protected readonly Logger _logger;

        /// <summary>
        /// Used for every socket this class creates.
        /// </summary>
        protected abstract IXnpMessageFactory XnpMessageFactory { get; }

        protected FirmwareUpgradeManager(IEnumerable<TDeviceNode> deviceNodes,
                                              IEnumerable<Mpc4g2DeviceType> firmwareTypes,
                                              NetworkNodeServiceType mainServiceType,
                                              Logger logger)
        {
            DeviceNodes = deviceNodes;
            _supportedFirmwareType = firmwareTypes;
            _mainServiceType = mainServiceType;
            _logger = logger;

            // The casts to IFirmwareUpgradeNode in FirmwareFileFilter and FirmwareFolder depend on
            // this check.
            if (deviceNodes.Any(d => !(d is IFirmwareUpgradeNode)))
            {
                throw new ArgumentException(FirmwareUpgradeResources.NotAllDeviceNodeFirmwareTypeAreStandard);
            }

            foreach (var d in deviceNodes)
            {
                // If a node is listed twice here, or two nodes share a serial number on the next
                // line, Dictionary.Add throws ArgumentException and construction fails.
                _ipEndPointByDeviceNode.Add(d, GetEndPoint(d));
                _deviceNodeNameBySerialNumber.Add(d.NetworkNode.SerialNumber, d.Text);
            }
        }

        /// <summary>
        /// Requires Firmware to be set, because its DeviceType is read directly. Succeeds only when
        /// the firmware file's device type is one of the types given to the constructor.
        /// </summary>
        public bool IsModuleTypeCompatibleWithFirmware(out string errorMessage)
        {
            if (!_supportedFirmwareType.Contains(Firmware.DeviceType))
            {
                errorMessage = FirmwareUpgradeResources.InvalidFirmwareUpgradeFile;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Builds a table that maps each interface identifier to an inclusive version range from
        /// the firmware file, then checks each entry against the device's reported components; the
        /// first failing entry decides the error message. Example: with "X[2:4]" and component X at
        /// version "5", 5 &gt; 4 gives the too-old message; at "1", 1 &lt; 2 gives the too-recent
        /// message; at "0", the minimum check is skipped and 0 passes.
        /// </summary>
        public bool IsModuleVersionCompatibleWithFirmware(XnpDeviceVersions deviceVersions, out string errorMessage)
        {
            var firmwareInterfacesVersion = new Dictionary<string, (int Min, int Max)>();

            // With no compatibility data in the file, the fixed list of five identifiers is used
            // instead, each accepting only version 1.
            if (Firmware.CompatibilityInformation == "unknown")
            {
                new[] { "205400-100", "106390-101", "106391-101", "144974-100", "127430-100" }.ForEach(pnr => firmwareInterfacesVersion.Add(pnr, (1, 1)));
            }
            else
            {
                // Entries are separated by ';'. An empty entry, such as one after a trailing ';',
                // fails parsing and makes the whole check fail.
                foreach (var serverFirmwareInterfaceVersion in Firmware.CompatibilityInformation.Split(';'))
                {
                    if (!TryExtractInterfaceVersion(serverFirmwareInterfaceVersion, out var interfaceName,
                                                         out var minInclusiveVersion, out var maxInclusiveVersion))
                    {
                        errorMessage =
                            string.Format(
                                FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_FileWrongCompatibilityInformation,
                                Firmware.CompatibilityInformation);
                        return false;
                    }

                    // An identifier repeated in the file makes Add throw ArgumentException instead
                    // of returning false.
                    firmwareInterfacesVersion.Add(interfaceName, (minInclusiveVersion, maxInclusiveVersion));
                }
            }

            foreach (var interfaceDefined in firmwareInterfacesVersion)
            {
                // Components are matched by Id against the identifier, and the first match is
                // used.
                var component = deviceVersions.Components.FirstOrDefault(c => c.Id == interfaceDefined.Key);
                int firmwareVersion;

                // The device doesn't have the interface.
                if (component == null)
                {
                    // If it is a connect device, it is acceptable
                    if (!new[] { "205400-100", "106390-101", "106391-101", "144974-100", "127430-100" }
                          .Contains(interfaceDefined.Key))
                    {
                        errorMessage = string.Format(
                            FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_DeviceDoesNotContainsPnr,
                            interfaceDefined.Key);
                        return false;
                    }

                    // A missing optional interface is treated as version 1, so it passes any range
                    // that includes 1.
                    firmwareVersion = 1;
                }
                else
                {
                    // A version string that is not an integer is also treated as 1, so only a
                    // literal "-1" reaches the next check.
                    if (!int.TryParse(component.Version, out firmwareVersion))
                    {
                        firmwareVersion = 1;
                    }
                }

                if (firmwareVersion == NO_COMPONENT_VERSION_AVAILABLE)
                {
                    errorMessage =
                        FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_TheModuleIsNotInTheConnectMode;
                    return false;
                }

                // Version 0 skips the lower bound but is still checked against the upper bound.
                if (firmwareVersion < interfaceDefined.Value.Min && firmwareVersion != 0)
                {
                    errorMessage =
                        FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_FirmwareTooRecent;
                    return false;
                }

                if (firmwareVersion > interfaceDefined.Value.Max)
                {
                    errorMessage = FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_FirmwareTooOld;
                    return false;
                }
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Reads versions from every node in parallel. Each task uses its own short-lived socket,
        /// disposed when the task ends, so no earlier TryConnectToModules is needed. Results and
        /// failures go into lists guarded by locks because the tasks add to them concurrently.
        /// Returns true only when no module failed, so with no nodes it returns true and two empty
        /// lists.
        /// </summary>
        public bool TryGetFirmwareVersions(out IEnumerable<Tuple<IMpc4g2DeviceNode, XnpDeviceVersions>> deviceVersions,
                                                out IEnumerable<IMpc4g2DeviceNode> modulesWhereGettingFirmwareVersionFailed)
        {
            List<Task> connectTasks = new List<Task>();

            var deviceVersionsByNode = new List<Tuple<IMpc4g2DeviceNode, XnpDeviceVersions>>();
            var moduleInErrors = new List<IMpc4g2DeviceNode>();

            foreach (var pair in _ipEndPointByDeviceNode)
            {
                var localPair = pair;

                connectTasks.Add(MonitoredTask.ExecuteTask(() =>
                {
                    using var newSocket = new XnpTcpSocket(XnpMessageFactory);
                    try
                    {
                        newSocket.Connect(localPair.Value);
                        var deviceVersion = GetFirmwareVersion.Execute(newSocket);
                        lock (deviceVersionsByNode)
                        {
                            deviceVersionsByNode.Add(new Tuple<IMpc4g2DeviceNode, XnpDeviceVersions>(localPair.Key, deviceVersion));
                        }
                    }
                    catch (Exception exception)
                    {
                        lock (moduleInErrors)
                        {
                            // A failure is recorded for that node and the exception is logged with
                            // the module text, not rethrown, so one unreachable module does not
                            // stop the others.
                            moduleInErrors.Add(pair.Key);
                        }

                        _logger.Error(exception, FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_GetFirmwareVersions_Error_Module,
                                          localPair.Key.Text);
                    }
                }, nameof(FirmwareUpgradeManager<TDeviceNode>.TryGetFirmwareVersions)));
            }

            // Blocks until every read has finished or failed, so both out lists are complete when
            // they are returned.
            Task.WaitAll(connectTasks.ToArray());

            deviceVersions = deviceVersionsByNode;
            modulesWhereGettingFirmwareVersionFailed = moduleInErrors;

            return !moduleInErrors.Any();
        }

        /// <summary>
        /// Connects one node at a time in DeviceNodes order and gives every socket a 30-second
        /// receive timeout. Any failure disconnects every socket opened so far and empties the map,
        /// so the caller must call this again before pairing.
        /// </summary>
        public bool TryConnectToModules(out IEnumerable<IMpc4g2DeviceNode> modulesWhereConnectionFailed)
        {
            var connectionSucceeded = true;
            var moduleInErrors = new List<IMpc4g2DeviceNode>();

            modulesWhereConnectionFailed = moduleInErrors;

            foreach (var device in DeviceNodes)
            {
                var newSocket = new XnpTcpSocket(XnpMessageFactory) { RequestReceiveTimeout = TimeSpan.FromSeconds(30) };
                _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_ConnectionToDevice, device.Text);

                try
                {
                    // Uses the endpoint captured at construction.
                    newSocket.Connect(_ipEndPointByDeviceNode[device]);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_ConnectionFail, device.Text);
                    connectionSucceeded = false;
                    moduleInErrors.Add(device);
                }

                _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_ConnectionToDevice_Success, device.Text);
                // Add throws ArgumentException if the map still holds this node from an earlier
                // call that was not followed by a disconnect.
                _socketByDevices.Add(device, newSocket);
            }

            if (!connectionSucceeded)
            {
                DisconnectModules();
            }

            return connectionSucceeded;
        }


        /// <summary>
        /// Sends a pairing request on each connected socket in turn and identifies this client as
        /// machine@domain@user. A refused request goes into alreadyPairedModules together with the
        /// module's error text; an exception goes into modulesWherePairingFailed. Every module is
        /// tried before any failure disconnects all sockets.
        /// </summary>
        public bool TryPairToModules(out IEnumerable<IMpc4g2DeviceNode> modulesWherePairingFailed,
                                          out IEnumerable<Tuple<IMpc4g2DeviceNode, string>> alreadyPairedModules)
        {
            var pairingSucceeded = true;
            var moduleInErrors = new List<IMpc4g2DeviceNode>();
            var moduleInError = new List<Tuple<IMpc4g2DeviceNode, string>>();

            modulesWherePairingFailed = moduleInErrors;
            alreadyPairedModules = moduleInError;

            foreach (var device in _socketByDevices)
            {
                try
                {
                    _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_PairingWithDevice, device.Key.Text);
                    var socket = device.Value;

                    // Returns false with errorIfAvailable set when the module refuses; exceptions
                    // fall through to the catch below.
                    if (!RequestPairing.Execute(socket,
                                                $"{Environment.MachineName}@{Environment.UserDomainName}@{Environment.UserName}",
                                                out var errorIfAvailable))
                    {
                        _logger.Warning(FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_PairingFail,
                                            device.Key.Text, errorIfAvailable);
                        moduleInError.Add(new Tuple<IMpc4g2DeviceNode, string>(device.Key, errorIfAvailable));
                        pairingSucceeded = false;
                    }

                    _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_PairingWithDevice_Success,
                                            device.Key.Text);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_PairingFail_Generic,
                                      device.Key.Text);
                    moduleInErrors.Add(device.Key);
                    pairingSucceeded = false;
                }
            }

            // A single failure drops all sessions, so the whole sequence starts again from
            // connecting.
            if (!pairingSucceeded)
            {
                DisconnectModules();
            }

            return pairingSucceeded;
        }

        /// <summary>
        /// Errors from disconnecting are logged and skipped, so every socket gets its attempt
        /// before the map is cleared.
        /// </summary>
        private void DisconnectModules()
        {
            _socketByDevices.ForEach(p =>
            {
                try
                {
                    p.Value.Disconnect(false);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Failed to disconnect to module '{0}' after pairing failure",
                                      p.Key.Text);
                }
            });

            _socketByDevices.Clear();
        }

        /// <summary>
        /// Transfers Firmware to every connected module and always disconnects in the finally
        /// block, including after an early return, so the sessions cannot be reused afterwards. The
        /// serial number of each module whose transfer succeeds is recorded for
        /// WaitOnDevicesReconnection. Each error tuple holds the module and a message when one is
        /// known.
        /// </summary>
        public bool TryUpgradeModules(out IEnumerable<Tuple<IMpc4g2DeviceNode, string>> modulesWhereUpgradingFirmwareFailedAndErrorIfKnown)
        {

            var moduleInErrors = new List<Tuple<IMpc4g2DeviceNode, string>>();
            modulesWhereUpgradingFirmwareFailedAndErrorIfKnown = moduleInErrors;

            try
            {
                // A single module gets the combined upgrade request in one step; no separate
                // reboot request or wait follows.
                if (_socketByDevices.Count == 1)
                {
                    var socketByDevice = _socketByDevices.Single();
                    try
                    {
                        _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_UpgradingDevice, socketByDevice.Key.Text);
                        var socket = socketByDevice.Value;
                        ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.FirmwareUpgrade.Execute(socket, Firmware.Firmware);
                        _upgradedModuleSerialNumber.Add(socketByDevice.Key.NetworkNode.SerialNumber);
                        _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_UpgradingDevice_Success, socketByDevice.Key.Text);
                        return true;
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception,
                                          FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_UpgradingDevice,
                                          socketByDevice.Key.Text);
                        // Only the message of an XnpException is passed to the caller; any other
                        // exception gives a null message.
                        lock (moduleInErrors)
                        {
                            moduleInErrors.Add(new Tuple<IMpc4g2DeviceNode, string>(socketByDevice.Key,
                                                                                    exception is XnpException ? exception.Message : null));
                        }

                        return false;
                    }
                }

                // With several modules, all firmware transfers run in parallel without a reboot.
                // Rebooting is a second phase, so modules restart only after every transfer has
                // finished.
                bool upgradedSuccessfully = true;
                List<Task> upgradeTasks = new List<Task>();
                foreach (var socketByDevice in _socketByDevices)
                {
                    var localSocketByDevice = socketByDevice;
                    upgradeTasks.Add(MonitoredTask.ExecuteTask(() =>
                    {
                        try
                        {
                            _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_PerformingFirmwareUpgradeWithoutReboot, localSocketByDevice.Key.Text);
                            var socket = localSocketByDevice.Value;
                            // A failure here is always reported with a null message.
                            FirmwareUpgradeWithoutReboot.Execute(socket, Firmware.Firmware);
                            _upgradedModuleSerialNumber.Add(localSocketByDevice.Key.NetworkNode.SerialNumber);
                            _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_PerformingFirmwareUpgradeWithoutReboot_Success, localSocketByDevice.Key.Text);
                        }
                        catch (Exception exception)
                        {
                            _logger.Error(exception,
                                          FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_PerformingFirmwareUpgradeWithoutReboot,
                                          localSocketByDevice.Key.Text);
                            lock (moduleInErrors)
                            {
                                moduleInErrors.Add(new Tuple<IMpc4g2DeviceNode, string>(localSocketByDevice.Key, null));
                            }

                            upgradedSuccessfully = false;
                        }
                    }, nameof(FirmwareUpgradeManager<TDeviceNode>.TryUpgradeModules)));
                }

                // Must finish before the reboot phase, because that phase filters modules by
                // moduleInErrors.
                Task.WaitAll(upgradeTasks.ToArray());

                // Monitoring firmware gets neither a reboot request nor the wait on this path.
                if (Firmware.DeviceType != Mpc4g2DeviceType.Mpc4g2Monitoring)
                {
                    var rebootTask = new List<Task>();
                    // Only modules whose transfer did not fail are rebooted; nodes are matched
                    // with Equals.
                    foreach (var localSocketByDevice in _socketByDevices.Where(m => !moduleInErrors.Any(moduleInError => moduleInError.Item1.Equals(m.Key))))
                    {
                        rebootTask.Add(MonitoredTask.ExecuteTask(() =>
                        {
                            try
                            {
                                _logger.Information(FirmwareUpgradeResources.FirmwareUpgrade_PerformingFirmwareReboot,
                                                    localSocketByDevice.Key.Text);
                                var socket = localSocketByDevice.Value;
                                // A failed reboot request is reported with a fixed resource
                                // message, while the module's serial number stays in the upgraded
                                // list because it was added after the transfer.
                                Reboot.Execute(socket, NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT);
                                _logger.Information(
                                    FirmwareUpgradeResources.FirmwareUpgrade_PerformingFirmwareReboot_Success,
                                    localSocketByDevice.Key.Text, NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT);
                            }
                            catch (Exception exception)
                            {
                                _logger.Error(exception,
                                              FirmwareUpgradeResources.ErrorOccured_FirmwareUpgrade_PerformingFirmwareReboot,
                                              localSocketByDevice.Key.Text);
                                lock (moduleInErrors)
                                {
                                    moduleInErrors.Add(new Tuple<IMpc4g2DeviceNode, string>(localSocketByDevice.Key,
                                                                                            FirmwareUpgradeResources
                                                                                                .FirmwareUpgrade_UnableToSendWarning));
                                }

                                upgradedSuccessfully = false;
                            }
                        }, nameof(FirmwareUpgradeManager<TDeviceNode>.TryUpgradeModules)));
                    }

                    Task.WaitAll(rebootTask.ToArray());
                    // Waits the same 20 seconds on the client side, after every reboot request has
                    // returned, before the sockets are dropped in finally.
                    Thread.Sleep(TimeSpan.FromSeconds(NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT));
                }

                return upgradedSuccessfully;
            }
            finally
            {
                DisconnectModules();
            }
        }

        /// <summary>
        /// Starts one polling task per upgraded serial number and blocks until each task ends. A
        /// task ends when its module answers with versions, when the token is cancelled, or when an
        /// exception other than XnpException is thrown. The out lists hold module names, taken from
        /// _deviceNodeNameBySerialNumber, rather than nodes.
        /// </summary>
        public void WaitOnDevicesReconnection(CancellationToken cancellationToken,
                                                   out IEnumerable<string> modulesNameWhereUnknownErrorOccured,
                                                   out IEnumerable<Tuple<string, XnpDeviceVersions>> modulesUpgraded)
        {
            var modulesNameAndNewFirmwareVersions = new List<Tuple<string, XnpDeviceVersions>>();
            modulesUpgraded = modulesNameAndNewFirmwareVersions;

            var modulesInErrors = new List<string>();
            modulesNameWhereUnknownErrorOccured = modulesInErrors;

            // One provider is shared by all polling tasks.
            var networkNodeProvider = GetNetworkNodeProvider();

            var taskGettingFirmwareFromModules = new List<Task>();

            foreach (var serialNumber in _upgradedModuleSerialNumber)
            {
                var localSerialNumber = serialNumber;

                taskGettingFirmwareFromModules.Add(MonitoredTask.ExecuteTask(() =>
                {
                    try
                    {
                        var moduleUpgraded = false;

                        // Cancellation is checked once per round, so a round already in progress
                        // (discovery, connect or request) completes before the task stops.
                        while (!cancellationToken.IsCancellationRequested && !moduleUpgraded)
                        {
                            // When the lookup fails, the loop tries again straight away with no
                            // added pause.
                            if (networkNodeProvider.TryResolveService(GetNetworkNodeIdentifier(localSerialNumber),
                                                                      _mainServiceType,
                                                                      _moduleResolvingTime,
                                                                      out INetworkNodeService networkNodeService))
                            {
                                // The endpoint is found again through discovery rather than taken
                                // from _ipEndPointByDeviceNode.
                                var endPoint = networkNodeService.EndPoints.GetFirstRespondingEndPoint();

                                if (endPoint == null)
                                {
                                    Thread.Sleep(_timeBetweenGetFirmwareVersionsRequest);
                                    continue;
                                }

                                // A new socket is made each round and disposed when that round
                                // ends, including when it ends through continue.
                                using var newSocket = new XnpTcpSocket(XnpMessageFactory);
                                // Names come from the constructor's map, keyed by the serial
                                // numbers recorded during the upgrade.
                                var moduleName = _deviceNodeNameBySerialNumber[localSerialNumber];

                                try
                                {
                                    newSocket.Connect(endPoint);

                                    // The subclass decides what powered up means; until it returns
                                    // true, the module is retried every two seconds.
                                    if (!IsDevicePoweredUp(newSocket, serialNumber))
                                    {
                                        _logger.Debug(
                                            FirmwareUpgradeResources.FirmwareUpgrade_Upgraded_Module_Inhibited_OR_Standby_Retrying,
                                            moduleName);
                                        Thread.Sleep(_timeBetweenDeviceOperatingModeRequest);
                                        continue;
                                    }

                                    var version = GetFirmwareVersion.Execute(newSocket);

                                    lock (modulesNameAndNewFirmwareVersions)
                                    {
                                        modulesNameAndNewFirmwareVersions.Add(new Tuple<string, XnpDeviceVersions>(moduleName, version));
                                    }

                                    // Ends this module's loop; its name and versions are now in
                                    // modulesUpgraded.
                                    moduleUpgraded = true;
                                }
                                catch (XnpException xnpException)
                                    when (xnpException.ErrorCode == XnpErrorCode.DeviceCmNoRespond ||
                                          (xnpException.ErrorCode == XnpErrorCode.XNP_E_DEVICE_BUSY) ||
                                          (xnpException.ErrorCode == XnpErrorCode.RequestReceiveTimeout))
                                {
                                    // These three error codes are logged only at debug level, and
                                    // the round is retried after a pause.
                                    _logger.Debug(xnpException,
                                                      FirmwareUpgradeResources
                                                          .FirmwareUpgrade_Upgraded_Module_Inhibited_OR_Standby_Retrying_With_Exception,
                                                      moduleName);
                                    Thread.Sleep(_timeBetweenGetFirmwareVersionsRequest);
                                }
                                catch (XnpException xnpException)
                                {
                                    // Any other XNP error adds the module name to the
                                    // unknown-error list and logs a warning.
                                    lock (modulesInErrors)
                                    {
                                        modulesInErrors.Add(moduleName);
                                    }

                                    _logger.Warning(xnpException,
                                                        FirmwareUpgradeResources
                                                            .ErrorOccured_FirmwareUpgrade_GettingFirmwareVersion,
                                                        moduleName);
                                }
                            }
                        }
                    }
                    catch (OperationCanceledException cancelledException)
                    {
                        _logger.Debug(cancelledException, FirmwareUpgradeResources.IgnoreExceptionArising);
                    }
                    catch (Exception exception)
                    {
                        // Non-XNP exceptions end this module's polling without adding it to either
                        // out list.
                        _logger.Debug(exception, FirmwareUpgradeResources.IgnoreExceptionArising);
                    }
                }, cancellationToken, nameof(FirmwareUpgradeManager<TDeviceNode>.WaitOnDevicesReconnection)));
            }

            // Skips waiting when no module was upgraded.
            if (taskGettingFirmwareFromModules.Any())
            {
                Task.WaitAll(taskGettingFirmwareFromModules.ToArray());
            }
        }

        /// <summary>
        /// Called once per WaitOnDevicesReconnection call.
        /// </summary>
        protected abstract NetworkNodeProvider<IMpc4g2NetworkNode> GetNetworkNodeProvider();
        /// <summary>
        /// Called on a connected socket; returning false makes the caller wait and retry.
        /// </summary>
        protected abstract bool IsDevicePoweredUp(IXnpSocket socket, string serialNumber);
        /// <summary>
        /// Maps a recorded serial number to the identifier that discovery resolves.
        /// </summary>
        protected abstract INetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber);

        /// <summary>
        /// Must be set before the compatibility checks and the upgrade, since all of them read it.
        /// </summary>
        public Mpc4g2DeviceFirmware Firmware { get; set; }
        public IEnumerable<TDeviceNode> DeviceNodes { get; }
        /// <summary>
        /// Only the first node is consulted. First throws InvalidOperationException when there are
        /// no nodes.
        /// </summary>
        public string FirmwareFileFilter => ((IFirmwareUpgradeNode)DeviceNodes.First()).FirmwareFileFilter;
        public string FirmwareFolder => ((IFirmwareUpgradeNode)DeviceNodes.First()).FirmwareFolder;

        /// <summary>
        /// Parses one entry of the form name[min:max]; for "ABC[2:5]" the name is "ABC", the
        /// minimum 2 and the maximum 5. Text after ']' is ignored, and so is any third
        /// ':'-separated number.
        /// </summary>
        private static bool TryExtractInterfaceVersion(string interfaceVersion,
                                                            out string interfaceName,
                                                            out int minInclusiveVersion,
                                                            out int maxInclusiveVersion)
        {
            try
            {
                interfaceName = interfaceVersion.Substring(0, interfaceVersion.IndexOf('['));
                var versions = interfaceVersion.Substring(interfaceVersion.IndexOf('[') + 1,
                                                          interfaceVersion.IndexOf(']') -
                                                          interfaceVersion.IndexOf('[') - 1).Split(':');

                minInclusiveVersion = int.Parse(versions[0]);
                maxInclusiveVersion = int.Parse(versions[1]);

                return true;
            }
            catch
            {
                // Any exception ends up here, such as Substring throwing when '[' or ']' is
                // missing, a missing ':', or a bound that is not numeric. The out values are
                // filled so the caller only needs to check the return value.
                interfaceName = string.Empty;
                minInclusiveVersion = NO_COMPONENT_VERSION_AVAILABLE;
                maxInclusiveVersion = NO_COMPONENT_VERSION_AVAILABLE;
                return false;
            }
        }

        /// <summary>
        /// Reads the node's main-service endpoint; called once per node, at construction.
        /// </summary>
        private IPEndPoint GetEndPoint(IMpc4g2DeviceNode node)
        {
            return node.NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }
    }
}
