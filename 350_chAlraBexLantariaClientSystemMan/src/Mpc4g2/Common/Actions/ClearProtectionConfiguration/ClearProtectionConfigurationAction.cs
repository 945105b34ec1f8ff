/*
 * Clears the protection configuration on a set of Mpc4g2 devices in three stages: connect a socket
 * to each device, send each one a pairing request, then send the clear command. The stages share
 * state through the socket map. Each stage visits every device and records those that fail. If any
 * device fails, the stage disconnects all sockets and stops, so the clear command is sent only
 * after every device has connected and paired. The caller gets a list of device and message pairs,
 * which is empty when everything succeeds.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ClearProtectionConfiguration
{
    public class ClearProtectionConfigurationAction
    {
        /// <summary>
        /// Constructor of the action that clears protection configuration of Mpc4g2 devices
        /// </summary>
        /// <param name="deviceNodes">Mpc4g2 device nodes </param>
        /// <param name="logger">logger</param>
        public ClearProtectionConfigurationAction(IEnumerable<IMpc4g2DeviceNode> deviceNodes, Logger logger)
        {
            // Endpoints are looked up once, here, and later reused by TryConnectToModules. A node
            // listed twice makes Dictionary.Add throw ArgumentException.
            DeviceNodes = deviceNodes;
            _logger = logger;
            foreach (var device in deviceNodes)
            {
                _ipEndPointByDeviceNode.Add(device, GetEndPoint(device));
            }
        }

        /// <summary>
        /// IEN of Mpc4g2 devices.
        /// </summary>
        private IEnumerable<IMpc4g2DeviceNode> DeviceNodes { get; }

        private readonly Logger _logger;
        private readonly Dictionary<IMpc4g2DeviceNode, IPEndPoint> _ipEndPointByDeviceNode = new Dictionary<IMpc4g2DeviceNode, IPEndPoint>();
        /// <summary>
        /// Every socket created in TryConnectToModules is built with this response factory.
        /// </summary>
        private IXnpMessageFactory XnpMessageFactory => Mpc4g2MessageFactory.ResponseFactory;

        /// <summary>
        /// Filled by TryConnectToModules and read by the pairing and clearing stages.
        /// DisconnectModules empties it.
        /// </summary>
        private readonly Dictionary<IMpc4g2DeviceNode, XnpTcpSocket> _socketByDevices = new Dictionary<IMpc4g2DeviceNode, XnpTcpSocket>();

        /// <summary>
        /// Execute Action to clear protection on a list of Mpc4g2 card
        /// </summary>
        /// <param name="modulesWhereClearConfigurationFailed">Error message if selected modules failed to clear</param>
        public void Execute(out List<Tuple<IMpc4g2DeviceNode, string>> modulesWhereClearConfigurationFailed)
        {
            // The out list is assigned on every path below, so it is never left unassigned.
            ClearProtectionConfigurationOnModules(DeviceNodes, out modulesWhereClearConfigurationFailed);
        }

        /// <summary>
        /// Clears protection of the given nodes.
        /// </summary>
        /// <param name="selectedNodes">Nodes to work with.</param>
        /// <param name="failedModules">List of modules on which clearing the protection configuration failed.</param>
        private void ClearProtectionConfigurationOnModules(IEnumerable<IMpc4g2DeviceNode> selectedNodes, out List<Tuple<IMpc4g2DeviceNode, string>> failedModules)
        {
            // A connection failure stops the whole action, and every failed node is reported with
            // the same connection message.
            if (!TryConnectToModules(selectedNodes, out var connectionFailedModules))
            {
                failedModules = connectionFailedModules.Select(node => new Tuple<IMpc4g2DeviceNode, string>(node, ClearProtectionConfigurationResources.ClearProtectionConfigurationMessage_ConnectionRefused)).ToList();
                return;
            }

            // Pairing is only reached when every node connected. It reports thrown errors and
            // rejected requests as two separate groups with different messages.
            if (!TryPairToModules(out var pairingFailedNodes, out var alreadyPairedModules))
            {
                failedModules = pairingFailedNodes.Select(node => new Tuple<IMpc4g2DeviceNode, string>(node, ClearProtectionConfigurationResources.ClearProtectionConfigurationMessage_PairingFailed)).Union(alreadyPairedModules.Select(node => new Tuple<IMpc4g2DeviceNode, string>(node, ClearProtectionConfigurationResources.ClearProtectionConfigurationMessage_AlreadyPaired))).ToList();
                return;
            }

            // Only runs when connecting and pairing succeeded on every node.
            TryClearProtectionConfigurationOnModules(out failedModules);
        }

        private void TryClearProtectionConfigurationOnModules(out List<Tuple<IMpc4g2DeviceNode, string>> modulesWhereClearingConfigurationFailedAndErrorIfKnown)
        {
            modulesWhereClearingConfigurationFailedAndErrorIfKnown = new List<Tuple<IMpc4g2DeviceNode, string>>();
            try
            {
                // With a single device the command runs on the calling thread. With more, one task
                // per device lets the devices be cleared in parallel.
                if (_socketByDevices.Count == 1)
                {
                    var cardSocket = _socketByDevices.Single();
                    SendClearProtectionConfiguration(cardSocket, out var errorMessage);

                    if (errorMessage != null)
                        modulesWhereClearingConfigurationFailedAndErrorIfKnown.Add(new Tuple<IMpc4g2DeviceNode, string>(cardSocket.Key, errorMessage));
                }
                else
                {
                    // C# does not allow an out parameter inside a local function, so the local
                    // function captures this local copy of the same list.
                    var failedModules = modulesWhereClearingConfigurationFailedAndErrorIfKnown;
                    var taskList = new List<Task>();
                    foreach (var localSocketByDevice in _socketByDevices)
                    {
                        void Action()
                        {
                            SendClearProtectionConfiguration(localSocketByDevice, out var errorMessage);
                            if (errorMessage != null)
                            {
                                // Tasks may finish at the same time and List is not thread-safe,
                                // so each add takes this lock.
                                lock (failedModules)
                                    failedModules.Add(new Tuple<IMpc4g2DeviceNode, string>(localSocketByDevice.Key, errorMessage));
                            }
                        }

                        taskList.Add(MonitoredTask.ExecuteTask(Action, "parallelTask"));
                    }

                    // Blocks until every device's task has finished, so the list is complete
                    // before sockets are closed.
                    Task.WaitAll(taskList.ToArray());
                }
            }
            finally
            {
                // Sockets are closed whether the clear command succeeded or threw.
                DisconnectModules();
            }
        }

        private void SendClearProtectionConfiguration(KeyValuePair<IMpc4g2DeviceNode, XnpTcpSocket> localSocketByDevice, out string errorMessage)
        {
            // Null means success, and callers check for null to decide whether to record a
            // failure.
            errorMessage = null;

            try
            {
                _logger.Information("Sending clear protection configuration to {0}....", localSocketByDevice.Key.Text);
                // The name is fully qualified because, inside this namespace,
                // ClearProtectionConfiguration resolves to the namespace rather than the command
                // class.
                global::ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.ClearProtectionConfiguration.Execute(localSocketByDevice.Value);
                _logger.Information("Clearing protection configuration completed on {0}", localSocketByDevice.Key.Text);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to clear protection configuration on {0}.", localSocketByDevice.Key.Text);
                // The exception text becomes the message shown next to this device.
                errorMessage = ex.Message;
            }
        }

        private bool TryPairToModules(out IEnumerable<IMpc4g2DeviceNode> modulesWherePairingFailed, out IEnumerable<IMpc4g2DeviceNode> alreadyPairedModules)
        {
            // The loop continues after a failure, so every device gets a pairing attempt and every
            // failure is recorded.
            var result = true;

            var alreadyPairedModulesList = new List<IMpc4g2DeviceNode>();
            var pairingFailedModulesList = new List<IMpc4g2DeviceNode>();

            foreach (var device in _socketByDevices)
            {
                try
                {
                    _logger.Information("Sending pairing request to {0}....", device.Key.Text);
                    // Tells the device which machine and user account sent the pairing request.
                    var comments = $"Requested from {Environment.MachineName}, user {Environment.UserDomainName}\\{Environment.UserName}";
                    // A false return means the device refused the request. The device is counted
                    // as already paired rather than as failed.
                    if (!RequestPairing.Execute(device.Value, comments, out var reason))
                    {
                        _logger.Warning("Pairing request rejected on device {0}, clearing protected configuration is not possible", device.Key.Text, reason);
                        alreadyPairedModulesList.Add(device.Key);
                        result = false;
                        continue;
                    }

                    _logger.Information("Pairing request accepted on device {0}", device.Key.Text);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to pair on device {0}", device.Key.Text);
                    pairingFailedModulesList.Add(device.Key);
                    result = false;
                }
            }

            if (!result)
            {
                // A single failure disconnects every socket, including those on devices that
                // paired successfully.
                DisconnectModules();
            }

            alreadyPairedModules = alreadyPairedModulesList;
            modulesWherePairingFailed = pairingFailedModulesList;
            return result;
        }

        private bool TryConnectToModules(IEnumerable<IMpc4g2DeviceNode> selectedNodes, out IEnumerable<IMpc4g2DeviceNode> modulesWhereConnectionFailed)
        {
            var result = true;
            var modulesWhereConnectionFailedList = new List<IMpc4g2DeviceNode>();

            // Every node is attempted even after an earlier one fails, so all connection failures
            // are reported together.
            foreach (var card in selectedNodes)
            {
                var socket = new XnpTcpSocket(XnpMessageFactory);
                _logger.Information("Connecting to device {0}....", card.Text);
                try
                {
                    socket.Connect(_ipEndPointByDeviceNode[card]);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to connect to device {0}.", card.Text);
                    result = false;
                    modulesWhereConnectionFailedList.Add(card);
                }

                _logger.Information("Connected to device {0}", card.Text);
                _socketByDevices.Add(card, socket);
            }

            if (!result)
            {
                DisconnectModules();
            }

            modulesWhereConnectionFailed = modulesWhereConnectionFailedList;
            return result;
        }

        private IPEndPoint GetEndPoint(IMpc4g2DeviceNode node)
        {
            // Called from the constructor, so any endpoint probing happens when the action is
            // created, before Execute.
            return node.NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        private void DisconnectModules()
        {
            // Each disconnect has its own try block, so one failing socket does not stop the
            // others from being closed.
            _socketByDevices.ForEach(p =>
            {
                try
                {
                    p.Value.Disconnect(false);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "An error occurred while trying to disconnect to device {0}.", p.Key.Text);
                }
            });

            // Clearing the map leaves it empty for any later stage or call.
            _socketByDevices.Clear();
        }
    }
}
