/*
 * Runs a firmware upgrade over XNP TCP sockets for a group of DMS module nodes of one module type,
 * with subclasses supplying the message factory, the PNRs to check, each node's endpoint and the
 * discovery used after reboot. A caller sets Firmware, checks it with the two compatibility
 * methods (the version check takes versions read by TryGetFirmwareVersions), then calls
 * TryConnectToModules, TryPairToModules and TryUpgradeModules in that order, and finally
 * WaitOnDevicesReconnection. The sockets opened on connect are kept in m_socketByDevices for
 * pairing and upgrading, and they are closed and dropped on any failure or after upgrading. Serial
 * numbers recorded by a successful upgrade tell the reconnection wait which modules to look for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgradeWithoutReboot;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetFirmwareVersion;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.Reboot;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade;

internal abstract class FirmwareUpgradeController
{
    /// <summary>
    /// Pause between version requests while a rebooting module still answers with one of the
    /// transient XNP errors handled in WaitOnDevicesReconnection.
    /// </summary>
    private static readonly TimeSpan m_timeBetweenGetFirmwareVersionsRequest = TimeSpan.FromSeconds(2);
    /// <summary>
    /// Timeout passed to TryResolveService for each attempt to find an upgraded module again after
    /// its reboot.
    /// </summary>
    private static readonly TimeSpan m_moduleResolvingTime = TimeSpan.FromSeconds(10);
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FirmwareUpgradeController));
    /// <summary>
    /// Used twice: as the delay passed to Reboot.Execute, and as the local sleep after all reboot
    /// requests in TryUpgradeModules.
    /// </summary>
    private const byte NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT = 20;
    private readonly DmsModuleType m_moduleType;

    /// <summary>
    /// PNRs treated as belonging to every module of this type: a listed PNR that the device does
    /// not report is taken as version 1 rather than rejected.
    /// </summary>
    protected abstract string[] FirmwarePnrsToCheck { get; }
    protected abstract IXnpMessageFactory XnpMessageFactory { get; }

    /// <summary>
    /// Provider and identifier are used only after the upgrade, to locate each rebooted module
    /// again by its serial number.
    /// </summary>
    protected abstract NetworkNodeProvider<DmsModuleNetworkNode> GetNetworkNodeProvider();
    protected abstract DmsModuleNetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber);
    /// <summary>
    /// Called from the base constructor for every node, before any subclass constructor body has
    /// run, so an override cannot rely on state set there; the result is the endpoint used for
    /// version reads and connections.
    /// </summary>
    protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

    public DmsModuleFirmware Firmware { get; set; }
    public IEnumerable<DmsModuleNode> DeviceNodes { get; }
    /// <summary>
    /// Both properties read only the first node and throw InvalidOperationException when
    /// DeviceNodes is empty.
    /// </summary>
    public string FirmwareFileFilter => ((IFirmwareUpgradeNode)DeviceNodes.First()).FirmwareFileFilter;
    public string FirmwareFolder => ((IFirmwareUpgradeNode)DeviceNodes.First()).FirmwareFolder;


    /// <summary>
    /// Endpoint per node, filled once in the constructor and read by TryGetFirmwareVersions and
    /// TryConnectToModules.
    /// </summary>
    private readonly Dictionary<DmsModuleNode, IPEndPoint> m_ipEndPointByDeviceNode = new();
    /// <summary>
    /// Maps serial numbers back to node text so WaitOnDevicesReconnection can report modules by
    /// name.
    /// </summary>
    private readonly Dictionary<string, string> m_deviceNodeNameBySerialNumber = new();
    /// <summary>
    /// Serial numbers of modules whose image transfer succeeded, added from parallel tasks under a
    /// lock on the list; a module whose later reboot fails stays in it. It is never cleared, so a
    /// second upgrade on the same controller keeps earlier entries.
    /// </summary>
    private readonly List<string> m_upgradedModuleSerialNumber = new();
    /// <summary>
    /// Open sockets between TryConnectToModules and DisconnectModules; pairing and upgrading act
    /// only on the modules held here.
    /// </summary>
    private readonly Dictionary<DmsModuleNode, XnpTcpSocket> m_socketByDevices = new();

    protected FirmwareUpgradeController(IEnumerable<DmsModuleNode> deviceNodes, DmsModuleType moduleType)
    {
        DeviceNodes = deviceNodes;
        m_moduleType = moduleType;

        // Checked before the loop so the casts in FirmwareFileFilter and FirmwareFolder cannot
        // fail.
        if (DeviceNodes.Any(d => d is not IFirmwareUpgradeNode))
        {
            throw new ArgumentException(@"He should be a 'IFirmwareUpgradesNode'");
        }

        // Dictionary.Add throws ArgumentException when the same node or the same serial number
        // appears twice.
        foreach (var node in deviceNodes)
        {
            m_ipEndPointByDeviceNode.Add(node, GetEndPoint(node));
            m_deviceNodeNameBySerialNumber.Add(node.NetworkNode.SerialNumber, node.Text);
        }
    }

    /// <summary>
    /// Firmware must be set before this call; only the module type is compared here.
    /// </summary>
    public bool IsModuleTypeCompatibleWithFirmware(out string errorMessage)
    {
        if (Firmware.ModuleType != m_moduleType)
        {
            errorMessage = FirmwareUpgradeResources.InvalidFirmwareUpgradeFile;
            return false;
        }

        errorMessage = string.Empty;
        return true;
    }

    /// <summary>
    /// Builds a table of PNR to inclusive version range from Firmware.CompatibilityInformation,
    /// then checks each entry against the device's reported components; the first failing entry
    /// decides the message.
    /// </summary>
    public bool IsModuleVersionCompatibleWithFirmware(XnpDeviceVersions deviceVersions, out string? errorMessage)
    {
        var firmwareInterfacesVersion = new Dictionary<string, KeyValuePair<int, int>>();
        var currentFirmwarePnrs = FirmwarePnrsToCheck;

        // The literal "LantariaModules" marks a file without per-interface ranges: every checked PNR is
        // then required to be exactly version 1.
        if (Firmware.CompatibilityInformation == "LantariaModules")
        {
            currentFirmwarePnrs.ForEach(pnr => firmwareInterfacesVersion.Add(pnr, new KeyValuePair<int, int>(1, 1)));
        }
        else
        {
            // Expected form is name[min:max] pieces joined by ';', for example "A[2:3];B[1:1]". A
            // trailing ';' yields an empty piece that fails to parse and rejects the whole file,
            // and a repeated name makes Dictionary.Add throw.
            var separatedInterfacesVersion = Firmware.CompatibilityInformation.Split(';');

            foreach (var interfaceName in separatedInterfacesVersion)
            {
                if (TryExtractInterfaceVersion(interfaceName, out var version, out var minInclusiveVersion, out var maxInclusiveVersion))
                {
                    firmwareInterfacesVersion.Add(version, new KeyValuePair<int, int>(minInclusiveVersion, maxInclusiveVersion));
                }
                else
                {
                    errorMessage = string.Format(FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_FileWrongCompatibilityInformation, Firmware.CompatibilityInformation);
                    return false;
                }
            }
        }
            
        foreach (var pair in firmwareInterfacesVersion)
        {
            // Components are matched by Id against the PNR, and the first match wins.
            var component = deviceVersions.Components.FirstOrDefault(c => c.Id == pair.Key);
            
            // A missing component is an error only for PNRs outside FirmwarePnrsToCheck.
            if (component is null && !currentFirmwarePnrs.Contains(pair.Key))
            {
                errorMessage = String.Format(FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_DeviceDoesNotContainsPnr, pair.Key);
                return false;
            }

            // A missing listed PNR, or a version that is not an integer, counts as version 1.
            if (component is null || !int.TryParse(component.Version, out var version))
            {
                version = 1;
            }
            
            // Example: with "A[2:3]", a device reporting A as "1" fails here (1 < 2), and one
            // reporting "4" fails the next check (4 > 3); "2" or "3" pass both.
            if (version < pair.Value.Key)
            {
                errorMessage = FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_FirmwareTooRecent;
                return false;
            }

            if (version > pair.Value.Value)
            {
                errorMessage = FirmwareUpgradeResources.FirmwareNotCompatibleWithModuleFirmware_FirmwareTooOld;
                return false;
            }
        }

        errorMessage = string.Empty;
        return true;
    }

    /// <summary>
    /// Opens a short-lived socket to every node in parallel, reads its versions and waits for all
    /// tasks. Results come in completion order, not node order, and the method returns true only
    /// when no read failed.
    /// </summary>
    public bool TryGetFirmwareVersions(out IEnumerable<Tuple<DmsModuleNode, XnpDeviceVersions>> deviceVersions, out IEnumerable<DmsModuleNode> modulesWhereGettingFirmwareVersionFailed)
    {
        var tasks = new List<Task>();

        var deviceVesrionsByNode = new List<Tuple<DmsModuleNode, XnpDeviceVersions>>();
        var moduleInErrors = new List<DmsModuleNode>();

        foreach (var pair in m_ipEndPointByDeviceNode)
        {
            var localPair = pair;

            // Connect and read errors are caught inside each task and become an entry in
            // moduleInErrors, so one unreachable node does not stop the others.
            tasks.Add(MonitoredTask.ExecuteTask(() =>
            {
                using var socket = new XnpTcpSocket(XnpMessageFactory);
                try
                {
                    socket.Connect(localPair.Value);
                    var firmwareVersions = GetFirmwareVersion.Execute(socket);
                    // Both result lists are shared by all tasks, hence the lock around each Add.
                    lock (deviceVesrionsByNode)
                    {
                        deviceVesrionsByNode.Add(new Tuple<DmsModuleNode, XnpDeviceVersions>(localPair.Key, firmwareVersions));
                    }
                }
                catch (Exception ex)
                {
                    lock (moduleInErrors)
                    {
                        moduleInErrors.Add(pair.Key);
                    }
                    _logger.Error(ex, "Get firmware version on module {name} failed.", localPair.Key.Text);
                }
            }, "FirmwareUpgradeController.TryGetFirmwareVersions"));
        }

        Task.WaitAll(tasks.ToArray());

        deviceVersions = deviceVesrionsByNode;
        modulesWhereGettingFirmwareVersionFailed = moduleInErrors;

        return !moduleInErrors.Any();
    }

    /// <summary>
    /// Connects one node after another with a 30 second receive timeout. A failure does not stop
    /// the loop, so every failing node is reported. If any node failed, the sockets that did
    /// connect are closed as well, leaving none open.
    /// </summary>
    public bool TryConnectToModules(out IEnumerable<DmsModuleNode> modulesWhereConnectionFailed)
    {
        var success = true;
        var moduleWhereConnectionFailed = new List<DmsModuleNode>();
        modulesWhereConnectionFailed = moduleWhereConnectionFailed;

        foreach (var node in DeviceNodes)
        {
            var socket = new XnpTcpSocket(XnpMessageFactory)
            {
                RequestReceiveTimeout = TimeSpan.FromSeconds(30)
            };

            _logger.Information("Connecting to module {name}...", node.Text);

            try
            {
                socket.Connect(m_ipEndPointByDeviceNode[node]);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Connecting to module {name} failed.", node.Text);
                success = false;
                moduleWhereConnectionFailed.Add(node);
                continue;
            }

            _logger.Information("Connected to module {name}.", node.Text);
            // Calling this method again before DisconnectModules has run makes Add throw for a
            // node that is already connected.
            m_socketByDevices.Add(node, socket);
        }

        if (!success)
        {
            DisconnectModules();
        }

        return success;
    }

    /// <summary>
    /// Pairs every connected module, describing this host as "machine:domain:user". A false result
    /// from RequestPairing means another host holds the pairing, and its description is returned in
    /// alreadyPairedModules. Any failure or existing pairing closes all sockets, so the caller must
    /// connect again before retrying.
    /// </summary>
    public bool TryPairToModules(out IEnumerable<DmsModuleNode> modulesWherePairingFailed, out IEnumerable<Tuple<DmsModuleNode, string>> alreadyPairedModules)
    {
        var success = true;
        var moduleWherePairingFailed = new List<DmsModuleNode>();
        var mAlreadyPairedModules = new List<Tuple<DmsModuleNode, string>>();

        modulesWherePairingFailed = moduleWherePairingFailed;
        alreadyPairedModules = mAlreadyPairedModules;

        foreach (var node in m_socketByDevices)
        {
            try
            {
                _logger.Information("Pairing {name}...", node.Key.Text);

                var socket = node.Value;
                var hostInfo = $"{Environment.MachineName}:{Environment.UserDomainName}:{Environment.UserName}";
                if (!RequestPairing.Execute(socket, hostInfo, out var alreadyPaired))
                {
                    _logger.Warning("Pairing to module {name} already paired with {alreadyPaired}.", node.Key.Text, alreadyPaired);
                    mAlreadyPairedModules.Add(new Tuple<DmsModuleNode, string>(node.Key, alreadyPaired));
                    success = false;
                }

                _logger.Information("Pairing {name} completed.", node.Key.Text);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Pairing to module {name} failed.", node.Key.Text);
                moduleWherePairingFailed.Add(node.Key);
                success = false;
            }
        }

        if (!success)
        {
            DisconnectModules();
        }

        return success;
    }

    /// <summary>
    /// Needs open, paired sockets, and the finally block closes them on every exit. A failed module
    /// is reported with the XnpException message, or with null when another exception type was
    /// thrown.
    /// </summary>
    public bool TryUpgradeModules(out IEnumerable<Tuple<DmsModuleNode, string?>> modulesWhereUpgradingFirmwareFailedAndErrorIfKnown)
    {
        var moduleInErrors = new List<Tuple<DmsModuleNode, string?>>();
        modulesWhereUpgradingFirmwareFailedAndErrorIfKnown = moduleInErrors;

        try
        {
            // A single module gets the FirmwareUpgrade command with no separate Reboot and no
            // wait. With several modules, all images are sent first, and reboots then go only to
            // modules whose transfer succeeded.
            if (m_socketByDevices.Count == 1)
            {
                var socketByDevice = m_socketByDevices.Single();
                try
                {
                    _logger.Information("Upgrading module {name} firmware...", socketByDevice.Key.Text);
                    // Fully qualified because inside this namespace the bare name FirmwareUpgrade
                    // resolves to the enclosing namespace.
                    ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgrade.FirmwareUpgrade.Execute(socketByDevice.Value, Firmware.Firmware);
                    m_upgradedModuleSerialNumber.Add(socketByDevice.Key.NetworkNode.SerialNumber);
                    _logger.Information("Upgrading module {name} firmware completed.", socketByDevice.Key.Text);
                    return true;
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Upgrading module {name} firmware failed.", socketByDevice.Key.Text);
                    lock (moduleInErrors)
                    {
                        string errorExplaination = null;
                        if (exception is XnpException)
                        {
                            errorExplaination = exception.Message;
                        }
                        moduleInErrors.Add(new Tuple<DmsModuleNode, string?>(socketByDevice.Key, errorExplaination));
                    }
                    return false;
                }
            }

            // Written from several tasks, each time under the lock on moduleInErrors. With no open
            // sockets no task runs, yet the method still sleeps and returns true.
            var upgradedSuccessfully = true;

            var tasks = new List<Task>();

            foreach (var pair in m_socketByDevices)
            {
                var localSocketByDevice = pair;
                tasks.Add(MonitoredTask.ExecuteTask(() =>
                {
                    try
                    {
                        _logger.Information("Upgrading module {name} firmware...", localSocketByDevice.Key.Text);
                        FirmwareUpgradeWithoutReboot.Execute(localSocketByDevice.Value, Firmware.Firmware);
                        lock (m_upgradedModuleSerialNumber)
                        {
                            m_upgradedModuleSerialNumber.Add(localSocketByDevice.Key.NetworkNode.SerialNumber);
                        }
                        _logger.Information("Upgrading module {name} firmware completed.", localSocketByDevice.Key.Text);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, "Upgrading module {name} firmware failed.", localSocketByDevice.Key.Text);
                        lock (moduleInErrors)
                        {
                            string errorExplaination = null;
                            if (exception is XnpException)
                            {
                                errorExplaination = exception.Message;
                            }
                            moduleInErrors.Add(new Tuple<DmsModuleNode, string?>(localSocketByDevice.Key, errorExplaination));
                            upgradedSuccessfully = false;
                        }
                    }
                }, "FirmwareUpgradeController.TryUpgradeModules"));
            }

            Task.WaitAll(tasks.ToArray());

            tasks = new List<Task>();
            // Modules already in moduleInErrors from the transfer phase are not rebooted, so each
            // module gets at most one error entry.
            foreach (var pair in m_socketByDevices.Where(m => !moduleInErrors.Any(moduleInError => moduleInError.Item1.Equals(m.Key))))
            {
                var localSocketByDevice = pair;
                tasks.Add(MonitoredTask.ExecuteTask(() =>
                {
                    try
                    {
                        _logger.Information("Rebooting module {name}...", localSocketByDevice.Key.Text);
                        Reboot.Execute(localSocketByDevice.Value, NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT);
                        _logger.Information("Rebooting module {name} completed. Device will reboot in {0} seconds.", localSocketByDevice.Key.Text, NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, "Rebooting module {name} completed with error.", localSocketByDevice.Key.Text);
                        lock (moduleInErrors)
                        {
                            moduleInErrors.Add(new Tuple<DmsModuleNode, string?>(localSocketByDevice.Key, "Failed to reboot the module."));
                            upgradedSuccessfully = false;
                        }
                    }
                }, "FirmwareUpgradeController.TryUpgradeModules"));
            }

            Task.WaitAll(tasks.ToArray());

            // Holds the caller for the same delay that was sent with Reboot, counted from when all
            // reboot requests have returned.
            Thread.Sleep(TimeSpan.FromSeconds(NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT));

            return upgradedSuccessfully;
        }
        finally
        {
            DisconnectModules();
        }
    }

    /// <summary>
    /// Disconnect errors are only logged, so every socket is tried. The dictionary is then emptied,
    /// which lets TryConnectToModules run again without duplicate keys.
    /// </summary>
    private void DisconnectModules()
    {
        m_socketByDevices.ForEach(p =>
        {
            try
            {
                p.Value.Disconnect(false);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Disconnecting from module {name} failed.", p.Key.Text);
            }
        });

        m_socketByDevices.Clear();
    }

    /// <summary>
    /// Runs one task per upgraded serial number and blocks until each task has read the module's
    /// new versions, given up, or seen cancellation.
    /// </summary>
    public void WaitOnDevicesReconnection(CancellationToken cancellationToken, out IEnumerable<string> modulesNameWhereUnknownErrorOccured, out IEnumerable<Tuple<string, XnpDeviceVersions>> modulesUpgraded)
    {
        var modulesNameAndNewFirmwareVersions = new List<Tuple<string, XnpDeviceVersions>>();
        modulesUpgraded = modulesNameAndNewFirmwareVersions;

        var modulesInErrors = new List<string>();
        modulesNameWhereUnknownErrorOccured = modulesInErrors;

        var networkNodeProvider = this.GetNetworkNodeProvider();
        var tasks = new List<Task>();

        foreach (var localSerialNumber in m_upgradedModuleSerialNumber)
        {
            tasks.Add(MonitoredTask.ExecuteTask(() =>
            {
                try
                {
                    var connected = false;
                    while (!cancellationToken.IsCancellationRequested && !connected)
                    {
                        // A failed resolve is retried, each try bounded by m_moduleResolvingTime.
                        // Once a resolve succeeds, its first endpoint is kept for all later
                        // connection attempts and discovery is not repeated.
                        if (networkNodeProvider.TryResolveService<INetworkNodeService>(
                            GetNetworkNodeIdentifier(localSerialNumber),
                            DmsModuleNetworkNode.MainServiceType,
                            m_moduleResolvingTime,
                            out var service))
                        {
                            var endPoint = service.EndPoints.FirstOrDefault();
                            while (!cancellationToken.IsCancellationRequested && !connected)
                            {
                                using var socket = new XnpTcpSocket(XnpMessageFactory);
                                try
                                {
                                    socket.Connect(endPoint);
                                    var firmwareVersions = GetFirmwareVersion.Execute(socket);
                                    lock (modulesNameAndNewFirmwareVersions)
                                    {
                                        modulesNameAndNewFirmwareVersions.Add(new Tuple<string, XnpDeviceVersions>(m_deviceNodeNameBySerialNumber[localSerialNumber], firmwareVersions));
                                    }
                                    connected = true;
                                }
                                catch (XnpException exception)
                                {
                                    // These three codes are taken as the module still restarting:
                                    // wait m_timeBetweenGetFirmwareVersionsRequest and try the
                                    // same endpoint again. Any other XNP error reports the module
                                    // by name and ends its task.
                                    if ((exception.ErrorCode == XnpErrorCode.InhibitedForStateReason) || (exception.ErrorCode == XnpErrorCode.Failure) || (exception.ErrorCode == XnpErrorCode.SocketCommunicationError))
                                    {
                                        _logger.Debug(exception, "Getting module {name} device version failed with exception {ex}. Module may not be reachable during reboot.", m_deviceNodeNameBySerialNumber[localSerialNumber]);
                                        Thread.Sleep(m_timeBetweenGetFirmwareVersionsRequest);
                                        continue;
                                    }
                                    lock (modulesInErrors)
                                    {
                                        modulesInErrors.Add(m_deviceNodeNameBySerialNumber[localSerialNumber]);
                                    }
                                    _logger.Warning(exception, "Getting module {name} device version failed with exception {ex}. Progress on this module won't be displayed.", m_deviceNodeNameBySerialNumber[localSerialNumber]);
                                    return;
                                }
                            }
                        }
                    }
                }
                catch (OperationCanceledException exception)
                {
                    _logger.Debug(exception, "WaitOnDevicesReconnection canceled.");
                }
                catch (Exception exception)
                {
                    // Non-XNP exceptions from resolving or connecting end here, so that module
                    // appears in neither output list.
                    _logger.Debug(exception, "WaitOnDevicesReconnection stopped.");
                }
            }, cancellationToken, "FirmwareUpgradeController.WaitOnDevicesReconnection"));
        }

        if (tasks.Any())
        {
            Task.WaitAll(tasks.ToArray());
        }
    }

    /// <summary>
    /// Parses one piece of the form name[min:max]: "ABC[2:5]" gives "ABC", 2 and 5. A missing '['
    /// or ']', a ']' before '[', a missing ':' or a non-integer bound throws inside and returns
    /// false with -1 bounds. Anything after a second ':' or after ']' is ignored.
    /// </summary>
    private static bool TryExtractInterfaceVersion(string interfaceVersion, out string interfaceName, out int minInclusiveVersion, out int maxInclusiveVersion)
    {
        try
        {
            interfaceName = interfaceVersion.Substring(0, interfaceVersion.IndexOf('['));
            var versions = interfaceVersion.Substring(interfaceVersion.IndexOf('[') + 1, interfaceVersion.IndexOf(']') - interfaceVersion.IndexOf('[') - 1).Split(':');
            minInclusiveVersion = int.Parse(versions[0]);
            maxInclusiveVersion = int.Parse(versions[1]);
            return true;
        }
        catch
        {
            interfaceName = string.Empty;
            minInclusiveVersion = -1;
            maxInclusiveVersion = -1;
            return false;
        }
    }
}
