/*
 * Keeps an XMx device reachable and paired, and turns its reader output into time-ordered batches.
 * MonitorEndpoints loops until the shared thread cancellation source is cancelled, probing unused
 * endpoints and raising an event when one becomes unreachable or reachable again. The connect
 * helpers either return a connected XNP TCP socket, return false, or throw, depending on the
 * variant. HandlePairing either pairs the main socket and sends configuration, or only checks
 * compatibility. GetItemsFromDevice merges data, event and status reads into one SortedDictionary
 * keyed by timestamp, so items that share a timestamp share one ConsumedData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Vm600.Xnp;
using IpEndPointInfo = ch.AlraBex.Lantaria.Xmc.Driver.IpEndPointInfo;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
    /// <summary>
    /// The XMx Device Driver to access a XMx.
    /// </summary>
    public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
    {
        /// <summary>
        /// Background loop that reports reachability changes of the unused endpoints. It ends when
        /// the thread cancellation source is cancelled, or when _ipEndPointInfos is found null
        /// under its lock.
        /// </summary>
        private void MonitorEndpoints()
        {
            // While true, any endpoint found unreachable raises the not-accessible event even if
            // it was already marked inaccessible. This makes the first completed pass report every
            // unreachable endpoint once.
            var isFirstPackageReceived = true;
            while (!_threadsCancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    IpEndPointInfo[] ipEndPointInfos;

                    // The endpoints are copied to an array under the lock, so the probes below run
                    // without holding _ipEndPointInfosLock.
                    lock (_ipEndPointInfosLock)
                    {
                        if (_ipEndPointInfos == null)
                        {
                            //this can happen in a race condition with stop.
                            break;
                        }

                        // Endpoints with IsUsed set are skipped, so only endpoints that are not
                        // currently in use are probed here.
                        ipEndPointInfos = _ipEndPointInfos
                            .Where(e => e.IsUsed == false)
                            .ToArray();
                    }

                    foreach (var ipEndPointInfo in ipEndPointInfos)
                    {
                        // The previous state must be read before CheckIPEndPointAccessibility
                        // updates IsAccessible, otherwise no transition could be detected.
                        var wasIpEndPointAccessible = ipEndPointInfo.IsAccessible;
                        ipEndPointInfo.CheckIPEndPointAccessibility();

                        // Example: was true and now false raises IpAddressNotAccessible. Was false
                        // and now true raises IpAddressAccessible. Was false and still false
                        // raises nothing, except on the first pass, where it raises
                        // IpAddressNotAccessible.
                        if ((wasIpEndPointAccessible || isFirstPackageReceived) && ipEndPointInfo.IsAccessible == false)
                        {
                            SendEvent(
                                XmxEventDefinitionsProvider.IpAddressNotAccessible,
                                ipEndPointInfo.IpEndPoint.ToString(),
                                _xmxDevice.SerialNumber
                                );
                            _logger.Warning($"IP endpoint {ipEndPointInfo.IpEndPoint} is not reachable anymore.");
                        }
                        else if (wasIpEndPointAccessible == false && ipEndPointInfo.IsAccessible)
                        {
                            SendEvent(
                                XmxEventDefinitionsProvider.IpAddressAccessible,
                                ipEndPointInfo.IpEndPoint.ToString(),
                                _xmxDevice.SerialNumber
                                );
                            _logger.Information($"IP endpoint {ipEndPointInfo.IpEndPoint} has been found accessible again.");
                        }
                    }

                    // Only cleared after a pass with no exception. If a pass throws, the next pass
                    // again reports every unreachable endpoint.
                    isFirstPackageReceived = false;
                }
                catch (Exception e)
                {
                    // Errors are logged and the loop keeps running, so one failing probe does not
                    // stop monitoring.
                    _logger.Error(e, "Error in driver.");
                }
                // Monitor.Wait releases the lock while waiting, for up to the monitoring interval.
                // A Pulse on the same object ends the wait early. When Started is false there is
                // no wait, and the loop goes straight back to its cancellation check.
                lock (_monitorIpEndPointWaitLock)
                {
                    if (Started)
                    {
                        Monitor.Wait(_monitorIpEndPointWaitLock, _endpointMonitoringInterval);
                    }
                }
            }
        }

        /// <summary>
        /// Connects a socket taken from XnpSocketsProvider and reports success as a bool instead of
        /// throwing. Any exception from Connect, including one caused by the token, is caught, the
        /// socket is closed under socketName, and null with false is returned.
        /// </summary>
        private bool TryConnectToIpEndPoint(IPEndPoint ipEndPoint, string socketName, out IXnpSocket socket, CancellationToken cancellationToken)
        {
            if (!XnpSocketsProvider.TryGetXnpSocket(ProtocolType.Tcp, Xmc16MessageFactory.Xmc16ResponseFactory, out socket))
            {
                _logger.Debug($"{Name} : XMX {_xmxDevice.SerialNumber} socket failed.");
                // The out parameter is reset to null, so callers never keep whatever the provider
                // returned on failure.
                socket = null;
                return false;
            }

            try
            {
                _logger.Debug($"{Name} : XMX {_xmxDevice.SerialNumber} before socket to address {ipEndPoint} connecting.");
                socket.Connect(ipEndPoint, cancellationToken);
                _logger.Debug($"{Name} : XMX {_xmxDevice.SerialNumber} new socket connected to address {ipEndPoint} with local port {((IPEndPoint)socket.LocalEndPoint).Port}.");
                return true;
            }
            catch
            {
                _logger.Debug($"{Name} : XMX {_xmxDevice.SerialNumber} socket to address {ipEndPoint} failed to connect.");
                // CloseSocket receives the socket by ref; the following assignment still makes
                // sure the caller sees null.
                CloseSocket(ref socket, socketName);
                socket = null;
                return false;
            }
        }

        /// <summary>
        /// Unlike TryConnectToIpEndPoint, this creates an XnpTcpSocket directly and takes no
        /// cancellation token. A connection failure is logged and rethrown to the caller.
        /// </summary>
        private static IXnpSocket ConnectToSpecificIpEndPoint(IPEndPoint ipEndPoint)
        {
            var socket = new XnpTcpSocket(Xmc16MessageFactory.Xmc16ResponseFactory);

            try
            {
                _logger.Debug("Main Socket : Before connecting to IPEndPoint " + ipEndPoint + ".");
                socket.Connect(ipEndPoint);
                _logger.Debug("Main Socket : Connected to IPEndPoint " + ipEndPoint + ".");
            }
            catch
            {
                _logger.Debug("Main Socket : Could not connect to IPEndPoint " + ipEndPoint + ".");
                throw;
            }

            return socket;
        }

        /// <summary>
        /// Resolves a host name or IP address text to one endpoint through discovery. It throws
        /// InvalidOperationException when discovery fails, and otherwise connects through
        /// ConnectToSpecificIpEndPoint.
        /// </summary>
        private static IXnpSocket ConnectToHostNameOrIpAddress(string hostNameOrIpAddress, CancellationToken cancellationToken)
        {
            IPEndPoint ipEndPoint;
            if (!TryDiscoverDevice(hostNameOrIpAddress, out ipEndPoint, cancellationToken))
            {
                throw new InvalidOperationException("Specified device to connect to could not be discovered.");
            }

            return ConnectToSpecificIpEndPoint(ipEndPoint);
        }

        /// <summary>
        /// Same flow as ConnectToHostNameOrIpAddress, but discovery starts from a network node
        /// identifier.
        /// </summary>
        private static IXnpSocket ConnectToNetworkIdentifier(INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
        {
            IPEndPoint ipEndPoint;
            if (!TryDiscoverDevice(networkNodeIdentifier, out ipEndPoint, cancellationToken))
            {
                throw new InvalidOperationException("Specified device to connect to could not be discovered.");
            }

            return ConnectToSpecificIpEndPoint(ipEndPoint);
        }

        /// <summary>
        /// Retries discovery of the card until it succeeds or the driver's thread cancellation
        /// source is cancelled. The cancellationToken argument is only passed to each discovery
        /// attempt; the loop itself and its waits watch _threadsCancellationTokenSource.
        /// </summary>
        private bool TryDiscoverDeviceLoop(
            XmxDevice xmxCard,
            out IEnumerable<IPEndPoint> ipEndPoints,
            IDriverConnectionConfiguration driverConnectionConfiguration,
            CancellationToken cancellationToken
            )
        {
            // Built from the initial wait, a factor of 2 and the maximum wait; its CurrentTimeSpan
            // is the pause before the next attempt.
            var timeSpanIncreaser = new TimeSpanIncreaser(
                _waitTimeBetweenConnectionAttempts, 
                2,
                _waitTimeBetweenConnectionMaximumTime);
            // Resets the increaser so every call starts from the initial wait.
            timeSpanIncreaser.GoToInitialTimeSpan();
            while (!_threadsCancellationTokenSource.IsCancellationRequested)
            {
                if(TryDiscoverDevice(xmxCard, out ipEndPoints, driverConnectionConfiguration, cancellationToken))
                {
                    _logger.Information(
                        $"{nameof(XmxDeviceDriver)} : XMX {xmxCard.SerialNumber} found on the network with the following address(es) : "
                         + string.Join(", ", ipEndPoints.Select(e=>e.Address))+".");
                    return true;
                }

                _logger.Warning($"{nameof(XmxDeviceDriver)} : XMX {xmxCard.SerialNumber} not found on the network, retrying in {timeSpanIncreaser.CurrentTimeSpan.ToLocalizedString()}.");
                // WaitOne returns true when the driver token is cancelled during the pause. The
                // method then returns false, leaving ipEndPoints as set by the last failed
                // discovery attempt.
                if(_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(timeSpanIncreaser.CurrentTimeSpan))
                {
                    //The driver has been cancelled in the meantime
                    return false;
                }
                // Moves to the next wait length, which only takes effect after another failed
                // attempt.
                timeSpanIncreaser.GoToNextTimeSpan();
            }
            // Reached only if cancellation was already requested before or between attempts; the
            // out value is then an empty sequence.
            ipEndPoints = Enumerable.Empty<IPEndPoint>();
            return false;
        }

        /// <summary>
        /// Tears down the clock converter once. The field is set to null, so repeated calls do
        /// nothing, and errors are logged instead of thrown.
        /// </summary>
        private void DisposeClockConverter()
        {
            try
            {
                if (_xmxClockConverter != null)
                {
                    // Unsubscribing before Stop and Dispose keeps OnClockConverterGapChanged from
                    // running during teardown.
                    _xmxClockConverter.GapChanged -= OnClockConverterGapChanged;
                    _xmxClockConverter.Stop();
                    _xmxClockConverter.Dispose();
                    _xmxClockConverter = null;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, Name + " : error while stopping the clock converter of XMX "
                                  + _xmxDevice.SerialNumber);
            }
        }

        /// <summary>
        /// Pairs the main socket with this driver's identifier. When RequestPairing fails,
        /// channelName carries the device's answer, which is parsed as pairing information.
        /// </summary>
        private void DoPairing()
        {
            string channelName;
            if (RequestPairing.Execute(_mainSocket, XnpPairingInformation.ToXml(_pairingIdentifier, _applicationName, false), out channelName))
            {
                _logger.Information($"{Name} : Paired to XMX {_xmxDevice.SerialNumber}.");
            }
            else
            {
                XnpPairingInformation pairingInformation;
                try
                {
                    // Only ArgumentException is treated as an unparsable answer and mapped to
                    // null; any other exception propagates.
                    pairingInformation = XnpPairingInformation.FromXml(channelName);
                }
                catch (ArgumentException ex)
                {
                    pairingInformation = null;
                    _logger.Debug(ex);
                }
                if (pairingInformation != null)
                {
                    // The device is paired with this same identifier, so the existing pairing is
                    // taken over with ForcePairing instead of being refused.
                    if (pairingInformation.Guid.Equals(_pairingIdentifier))
                    {
                        try
                        {
                            _logger.Information(Name + " : XMX " + _xmxDevice.SerialNumber + " is taken over.");
                            ForcePairing.Execute(_mainSocket, XnpPairingInformation.ToXml(_pairingIdentifier, _applicationName, false), out channelName);
                            _logger.Information($"{Name} : Paired to XMX {_xmxDevice.SerialNumber}.");
                        }
                        catch (XnpException e)
                        {
                            // For a NotPaired error, force pairing is retried once, differing only
                            // in the third ToXml argument being true. Any other XnpException, or a
                            // failure of the retry, propagates to the caller.
                            if (e.ErrorCode == XnpErrorCode.NotPaired)
                            {
                                //In case of a potential unpairing through rstdev start
                                _logger.Warning($"{Name} : XMX {_xmxDevice.SerialNumber} taken over failed. Trying again.");
                                _logger.Information($"{Name} : XMX {_xmxDevice.SerialNumber} is taken over.");
                                ForcePairing.Execute(_mainSocket, XnpPairingInformation.ToXml(_pairingIdentifier, _applicationName, true), out channelName);
                                _logger.Information($"{Name} : Paired to XMX {_xmxDevice.SerialNumber}.");
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    else
                    {
                        // The device is paired with a different identifier; pairing stops with an
                        // exception that names the current pairing.
                        throw new InvalidOperationException($"{Name} : XMX {_xmxDevice.SerialNumber} is paired with {pairingInformation}.");
                    }
                }
                else
                {
                    // The answer could not be parsed as pairing information at all.
                    throw new InvalidOperationException(Name + " : XMX " + _xmxDevice.SerialNumber + " cannot be paired. This is not a standard answer sent by the pairing.");
                }
            }
        }

        /// <summary>
        /// Collects the current output of the selected readers into one map ordered by timestamp.
        /// Readers of the three data, status and event types are always read. Any other reader is
        /// kept only if it is used and its DataRate is at least minimumUpdateRate, and then reaches
        /// the default case and throws NotSupportedException.
        /// </summary>
        private IDictionary<DateTime, IConsumedData> GetItemsFromDevice(TimeSpan minimumUpdateRate)
        {
            var usedReaders = _readers.Where(
                e=>e.ReaderType==XnpReaderType.DataReader 
                || e.ReaderType==XnpReaderType.StatusReader
                || e.ReaderType == XnpReaderType.EventsReader
                ||((minimumUpdateRate <= e.DataRate) && e.IsUsed)
                );
            var result = new SortedDictionary<DateTime, IConsumedData>();

            foreach (var xnpReader in usedReaders)
            {
                switch (xnpReader.ReaderType)
                {
                    case XnpReaderType.DataReader:
                        _logger.Trace($"{Name} : Reading for XMX {_xmxDevice.SerialNumber}");
                        // A DataReader-typed reader is expected to be an actual DataReader
                        // instance; the cast throws otherwise.
                        var consumedDataItems = ((DataReader)xnpReader).GetUsedData();
                        _logger.Trace($"{Name} : Read completed for XMX {_xmxDevice.SerialNumber}");
                        foreach (var xmxDataItem in consumedDataItems)
                        {
                            // Looks up or creates the batch for this timestamp, so data, events
                            // and states with equal timestamps end up in one ConsumedData.
                            if (!result.TryGetValue(xmxDataItem.TimeStamp, out var consumeData))
                            {
                                consumeData = new ConsumedData(xmxDataItem.TimeStamp, Identifier);
                                result.Add(xmxDataItem.TimeStamp, consumeData);
                            }
                            consumeData.AddItem(xmxDataItem);
                        }
                        break;
                    case XnpReaderType.EventsReader:
                        _logger.Trace($"{Name} : Reading events for XMX {_xmxDevice.SerialNumber}");
                        // Events come from the _eventsReader field rather than from the loop
                        // variable. Each event is rebuilt as a system-generated event item wrapped
                        // in an Addition notification.
                        var eventItems = _eventsReader.GetLastEvents();
                        _logger.Trace($"{Name} : Read completed for XMX {_xmxDevice.SerialNumber}");
                        foreach (var eventItem in eventItems)
                        {
                            if (!result.TryGetValue(eventItem.TimeStamp, out var consumeData))
                            {
                                consumeData = new ConsumedData(eventItem.TimeStamp, Identifier);
                                result.Add(eventItem.TimeStamp, consumeData);
                            }
                            consumeData.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition),new LantariaSystemGeneratedEventItem(eventItem.Configuration,eventItem.TimeStamp, eventItem.LastUpdate, eventItem.Comment, eventItem.IsPersisted, eventItem.Parameters)));
                        }
                        break;
                    case XnpReaderType.StatusReader:
                        _logger.Trace($"{Name} : Reading status for XMX {_xmxDevice.SerialNumber}");
                        var stateItems = _statusReader.GetCurrentStatus();
                        _logger.Trace($"{Name} : Read completed for XMX {_xmxDevice.SerialNumber}");
                        // An empty status read adds nothing. Otherwise every state update goes
                        // into one batch stamped with the current environment time, not a device
                        // timestamp.
                        if (stateItems.Any())
                        {
                            var timeStamp = LantariaEnvironment.Instance.Now;
                            var stateUpdates = _statesItemsCreator.CreateStates(stateItems, timeStamp);

                            if (!result.TryGetValue(timeStamp, out var consumeData))
                            {
                                consumeData = new ConsumedData(timeStamp, Identifier);
                                result.Add(timeStamp, consumeData);
                            }
                            foreach (var stateItem in stateUpdates)
                            {
                                consumeData.AddItem(stateItem);
                            }
                        }
                        break;
                    default:
                        throw new NotSupportedException($"{Name} : Reader type {xnpReader.ReaderType} is not supported.");
                }
            }
            return result;
        }

        /// <summary>
        /// Only devices managed by the server are paired and may receive configuration. Any other
        /// mode only gets a compatibility check against the existing configuration.
        /// </summary>
        private void HandlePairing()
        {
            if (_xmxDevice.ManagedByMode != Vm600ManagedByMode.Server)
            {
                _logger.Information($"{Name} : Pairing not allowed for XMX {_xmxDevice.SerialNumber}");
                CheckConfigurationCompatibility();
            }
            else
            {
                _logger.Information($"{Name} : Pairing allowed for XMX {_xmxDevice.SerialNumber}");
                DoPairing();
                SendConfigurationIfRequired();
            }
        }

        /// <summary>
        /// Creates the auxiliary processing manager on first call only; later calls keep the
        /// existing instance and its DataProcessed subscription.
        /// </summary>
        private void InitializeAuxiliaryProcessingManager()
        {
            if (_auxiliaryProcessingManager == null)
            {
                // The lambda reads _xmxClockConverter each time it is invoked, so the manager sees
                // the current converter, including null after DisposeClockConverter.
                _auxiliaryProcessingManager = new XmxAuxiliaryProcessingManager(_xmxDevice, this, () => _xmxClockConverter);
                _auxiliaryProcessingManager.DataProcessed += OnAuxiliaryDataProcessed;
            }
        }
    }
}
