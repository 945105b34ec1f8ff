/*
 * Polls one DMS module's main service on a background thread and publishes what it reads as
 * events. The thread first reconnects until the subclass's compatibility check passes, waiting a
 * minute between failures. Then, when status is supported, it fetches the status packet
 * description and builds a map from field names to byte locations. After that, each cycle it opens
 * a fresh socket, rechecks compatibility, raises time-sync, version, status and update-time
 * events, and waits 15 seconds. Start and stop toggle StatusAcquisitionStarted under _sync, and
 * stop pulses _stopSync so a waiting thread wakes early and returns.
 */
using System;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Threading;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.SystemManager.Dms
{
    using Lantaria.Discovery.Dms;
    using Lantaria.Configuration.Dms;
    using Lantaria.Dms.Xnp.MainService.GetData;
    using Lantaria.Dms.Xnp.MainService.GetFirmwareVersion;
    using Lantaria.Dms.Xnp.MainService.GetPacketDescription;
    using Lantaria.Dms.Xnp.MainService.GetTimeSynchronizationConfiguration;
    using Lantaria.Xnp;
    using Lantaria.Xnp.DeviceDriver;
    using Lantaria.Xnp.V2;
    using Lantaria.States.Dms;

    /// <summary>
    /// Subclasses supply the message factory and the compatibility probe, and can switch off single
    /// queries through the Support properties. All parsing and scheduling stays in this class.
    /// </summary>
    internal abstract class DmsControllerBase : IDisposable
    {
        #region Fields

        /// <summary>
        /// Pause between polling cycles, and also after an unexpected error in the polling thread.
        /// </summary>
        private static readonly TimeSpan _acquisitionPollingRate = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Pause before reconnecting after the device reports TooRecent or TooOld.
        /// </summary>
        private static readonly TimeSpan _compatibilityIssueRetryTimeout = TimeSpan.FromMinutes(1);

        private readonly DmsModuleNetworkNode _networkNode;
        /// <summary>
        /// _sync guards starting and stopping. _stopSync is only the monitor the thread waits on,
        /// so a pulse from StopGettingInformation ends a wait in progress at once.
        /// </summary>
        private readonly object _sync = new object();
        private readonly object _stopSync = new object();

        /// <summary>
        /// Replaced on every start. Nothing here joins the previous thread; it ends by itself once
        /// it is woken or sees the cleared flag.
        /// </summary>
        private MonitoredThread _informationGetter;

        private static readonly Logger _logger = LoggerProvider.GetLogger(DmsLanguageResource.DmsController);
        #endregion Fields

        #region Events

        public event EventHandler<DmsControllerBase, EventArgs<DmsControllerStatus>>
            StatusReceived;

        public event EventHandler<DmsControllerBase, EventArgs<TimeSynchronizationConfiguration>>
            TimeSynchronizationConfigurationReceived;

        public event EventHandler<DmsControllerBase, EventArgs<XnpDeviceVersions>>
            DeviceVersionsReceived;

        public event EventHandler<DmsControllerBase, EventArgs<CompatibilityResult>>
            CompatibilityResultReceived;

        /// <summary>
        /// The DMS data is always requested with a fixed timestamp (<see cref="XnpDateTime.MinValue"/>)
        /// that is older than any of the recording start points, so the received data is flagged
        /// as challenged. The <see cref="UpdateTimeChanged"/> event notifies the clients after each
        /// polling cycle that the data is in fact still up-to-date.
        /// </summary>
        public event EventHandler<DmsControllerBase, EventArgs<DateTime>>
            UpdateTimeChanged;

        #endregion Events

        #region Abstract Properties

        /// <summary>
        /// Used to build every socket this class opens.
        /// </summary>
        protected abstract IXnpMessageFactory MainServiceMessageFactory { get; }

        #endregion Abstract Properties

        #region Virtual Properties

        /// <summary>
        /// Each Support flag is checked on every cycle. Turning off SupportGetStatus also skips
        /// fetching the packet description, so the field map is never built and ReadStatus is never
        /// called.
        /// </summary>
        protected virtual bool SupportGetTimeSynchronizationConfiguration => true;

        protected virtual bool SupportGetDeviceVersions => true;

        protected virtual bool SupportGetStatus => true;

        #endregion Virtual Properties

        #region Public Properties

        /// <summary>
        /// Set to true before the thread starts and to false on stop; the thread's loops read it to
        /// decide whether to continue.
        /// </summary>
        public bool StatusAcquisitionStarted { get; private set; }

        #endregion Public Properties

        #region Constructors

        protected DmsControllerBase(DmsModuleNetworkNode networkNode)
        {
            // A single MinValue timestamp, passed to every GetData call as the UpdateTimeChanged
            // summary explains. The field is static, so every construction stores the same
            // one-item list again.
            _statusDateTime = new List<XnpDateTime> { XnpDateTime.MinValue };
            _networkNode = networkNode ?? throw new ArgumentNullException(nameof(networkNode));
        }

        #endregion Constructors

        #region Private Properties

        private static IEnumerable<XnpDateTime> _statusDateTime;

        /// <summary>
        /// Built by Initialize from the status packet description; it is null until the first
        /// Initialize.
        /// </summary>
        private XnpDmsGenericDataParser _parser;

        /// <summary>
        /// Maps field names from the packet description to their section and byte offset. Only
        /// names the description contains are present, so the Get accessors throw
        /// KeyNotFoundException for absent names, while the TryGet accessors report them as
        /// missing.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;
        private ArrayElement _ethernetLinkStatusArrayElement;
        private ArrayElement _pairingArrayElement;
        /// <summary>
        /// Optional: stays null when the description has no incompatibility array, and ReadStatus
        /// then leaves Incompatibility unset.
        /// </summary>
        private ArrayElement _incompatibilityArrayElement;

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Throws when already started. Otherwise it creates and starts a new thread that runs
        /// GetInformation, named with the node's serial number.
        /// </summary>
        public void StartGettingInformation()
        {
            if (StatusAcquisitionStarted)
            {
                throw new InvalidOperationException(
                    DmsLanguageResource.ControllerAlreadyStarted);
            }

            lock (_sync)
            {
                StatusAcquisitionStarted = true;
                _informationGetter = new MonitoredThread(GetInformation, DmsLanguageResource.GettingInformationThread + _networkNode.SerialNumber, true);
                _informationGetter.Thread.Start();
            }
        }

        /// <summary>
        /// Only clears the flag and wakes the waiting thread. It does not wait for the thread to
        /// end, so events from the cycle in progress can still arrive afterwards.
        /// </summary>
        public void StopGettingInformation()
        {
            if (!StatusAcquisitionStarted)
            {
                throw new InvalidOperationException(
                    DmsLanguageResource.ControllerAlreadyStopped);
            }

            lock (_sync)
            {
                StatusAcquisitionStarted = false;
                lock (_stopSync)
                {
                    // If the thread is waiting, Wait returns true and GetInformation returns. If
                    // it is not waiting, the pulse is lost and the thread stops at a later check
                    // of StatusAcquisitionStarted.
                    Monitor.PulseAll(_stopSync);
                }
            }
        }

        public void Dispose()
        {
            // Monitor locks are re-entrant, so StopGettingInformation can take _sync again inside
            // this lock. Calling Dispose on a stopped controller does nothing.
            lock (_sync)
            {
                if (StatusAcquisitionStarted)
                {
                    StopGettingInformation();
                }
            }
        }

        #endregion Public Methods

        #region Virtual Methods
        /// <summary>
        /// Queries the device over the given socket and reports a CompatibilityResult;
        /// CheckCompatibilityAndRaiseEvent treats TooRecent and TooOld as failures.
        /// </summary>
        protected abstract void GetDeviceInfo(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult);

        #endregion Virtual Methods

        #region Private Methods

        /// <summary>
        /// The outer loop restarts the whole sequence after an error or a failed recheck, so the
        /// packet description is fetched again and the field map rebuilt before polling resumes.
        /// </summary>
        private void GetInformation()
        {
            try
            {
                while (StatusAcquisitionStarted)
                {
                    try
                    {
                        // Phase one opens a socket per attempt. The one-minute wait happens inside
                        // the using block, so that socket stays open until the wait ends.
                        while (true)
                        {
                            using (var socket = ConnectMainServiceTcpSocket())
                            {
                                if (CheckCompatibilityAndRaiseEvent(socket))
                                {
                                    break;
                                }

                                lock (_stopSync)
                                {
                                    // True means StopGettingInformation pulsed; false means the
                                    // timeout passed and another attempt follows.
                                    if (Monitor.Wait(_stopSync, _compatibilityIssueRetryTimeout))
                                    {
                                        return;
                                    }
                                }
                            }
                        }

                        // Phase two: ReadStatus needs the field map, so it is built once on each
                        // pass through the outer loop, before polling starts.
                        if (SupportGetStatus)
                        {
                            using (var socket = ConnectMainServiceTcpSocket())
                            {
                                var packetDescription = GetPacketDescription.Execute(
                                    socket, DataClassId.Status, _networkNode.SerialNumber);

                                Initialize(packetDescription);
                            }
                        }

                        // Phase three uses one socket per cycle and closes it before the 15-second
                        // wait.
                        while (StatusAcquisitionStarted)
                        {
                            using (var socket = ConnectMainServiceTcpSocket())
                            {
                                // A device that becomes incompatible stops the polling. After a
                                // minute the break returns to the outer loop, which repeats phase
                                // one and phase two.
                                if (!CheckCompatibilityAndRaiseEvent(socket))
                                {
                                    lock (_stopSync)
                                    {
                                        if (Monitor.Wait(_stopSync, _compatibilityIssueRetryTimeout))
                                        {
                                            return;
                                        }
                                    }

                                    break;
                                }

                                // Each query runs only when its Support flag is set and a handler
                                // is attached, so no request is sent for an event nobody listens
                                // to.
                                if (SupportGetTimeSynchronizationConfiguration 
                                    && TimeSynchronizationConfigurationReceived != null)
                                {
                                    TimeSynchronizationConfigurationReceived(
                                        this,
                                        new EventArgs<TimeSynchronizationConfiguration>(
                                            GetTimeSynchronizationConfiguration.Execute(socket)));
                                }

                                if (SupportGetDeviceVersions 
                                    && DeviceVersionsReceived != null)
                                {
                                    DeviceVersionsReceived(
                                        this,
                                        new EventArgs<XnpDeviceVersions>(
                                            GetFirmwareVersion.Execute(socket)));
                                }

                                // ReadStatus relies on the map from phase two, which exists only
                                // when SupportGetStatus is true.
                                if (SupportGetStatus && StatusReceived != null)
                                {
                                    this.StatusReceived(
                                        this,
                                        new EventArgs<DmsControllerStatus>(
                                            ReadStatus(socket)));
                                }

                                // Raised on every completed cycle, even if no other query ran.
                                UpdateTimeChanged?.Invoke(
                                    this,
                                    new EventArgs<DateTime>(DateTime.UtcNow));
                            }

                            lock (_stopSync)
                            {
                                if (Monitor.Wait(_stopSync, _acquisitionPollingRate))
                                {
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Interrupts are rethrown so the thread ends. Every other error, including
                        // connection failures and exceptions from handlers, is logged; the thread
                        // then waits 15 seconds and, if still started, runs the outer loop again
                        // from phase one.
                        if (e is ThreadInterruptedException)
                        {
                            throw;
                        }

                        _logger.Error(e, null);

                        lock (_stopSync)
                        {
                            // The result is ignored: a pulse only shortens the wait, and the while
                            // check then sees the cleared flag.
                            Monitor.Wait(_stopSync, (int)_acquisitionPollingRate.TotalMilliseconds);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // An abort comes from outside the thread; it is logged at debug level and the
                // thread ends.
                _logger.Debug(DmsLanguageResource.GettingInformationThreadRequestExternalStop, _networkNode.SerialNumber);
            }
            catch (ThreadInterruptedException)
            {
                _logger.Debug(DmsLanguageResource.GettingInformationThreadRequestInternalAbort, _networkNode.SerialNumber);
            }
            catch (Exception e)
            {
                _logger.Error(e, DmsLanguageResource.GettingInformationThreadRequestInternalStop, _networkNode.SerialNumber);
            }
        }

        /// <summary>
        /// Reports every result to listeners, failures included. It returns false only for
        /// TooRecent and TooOld; any other value counts as compatible.
        /// </summary>
        private bool CheckCompatibilityAndRaiseEvent(XnpTcpSocket socket)
        {
            GetDeviceInfo(socket, out var compatibilityResult);

            if (CompatibilityResultReceived != null)
            {
                CompatibilityResultReceived(
                    this, 
                    new EventArgs<CompatibilityResult>(compatibilityResult));
            }

            if (compatibilityResult == CompatibilityResult.TooRecent)
            {
                _logger.Warning(DmsLanguageResource.IncorrectSoftwareVersion, _networkNode.SerialNumber);
                return false;
            }
            else if (compatibilityResult == CompatibilityResult.TooOld)
            {
                _logger.Warning(DmsLanguageResource.IncorrectDeviceDriverVersion, _networkNode.SerialNumber);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requests status data with the MinValue timestamp. Only the last response is decoded, and
        /// only when its StatusId is 1; otherwise the returned struct keeps its defaults.
        /// </summary>
        private DmsControllerStatus ReadStatus(XnpTcpSocket socket)
        {
            var result = new DmsControllerStatus();
            var responses = GetData.Execute(
                socket, DataClassId.Status, 0, _statusDateTime, _networkNode.SerialNumber);
            if (responses.Any() && responses.Last().StatusId == 1)
            {
                var data = responses.Last().Sections;
                // The uint is narrowed to a byte, and a byte with no matching OperatingMode member
                // becomes Unknown.
                var operatingMode = (byte)GetUintValue(data, OPERATION_MODE);
                result.OperatingMode = Enum.IsDefined(typeof(OperatingMode), operatingMode) ? 
                    (OperatingMode)operatingMode : 
                    OperatingMode.Unknown;

                // Status Bitfield 0 - Device locked
                result.LockedStatus = TryGetBoolValue(data, DEVICE_LOCKED, out bool? lockStatus) && lockStatus.GetValueOrDefault();

                // Status Bitfield 1 - PTP Clock synchronization
                try
                {
                    // Read only when the description defines the array. An ArgumentException from
                    // reading or parsing it is logged, and Incompatibility keeps its default.
                    if (_incompatibilityArrayElement != null)
                    {
                        string incompatibility = GetStringValue(data, _incompatibilityArrayElement);
                        result.Incompatibility = new IncompatibilityOperatingModeStatus(incompatibility);
                    }
                }
                catch(ArgumentException e)
                {
                    _logger.Warning(e, "Invalid incompatibility detail received.");
                }
                // The Get accessors throw KeyNotFoundException when a field is absent from the
                // description. That exception reaches GetInformation's handler, and no status
                // event is raised for that cycle.
                result.InternalTimeSynchronized = GetBoolValue(data, PTP_SYNCHRONIZATION);

                // Status Bitfield 2 - Is the DMS also a PTP Master? (it is responsible for providing timing base)
                result.InternalTimeMaster = GetBoolValue(data, PTP_MASTER);

                // Status Bitfield 3 - Global clock synchronization
                result.GlobalTimeSynchronized = GetBoolValue(data, GLOBAL_SYNCHRONIZATION);

                // Status Bitfield 4 - Max device connections reached
                result.MaxNumberOfConnectionsReached = GetBoolValue(data, XNP_MAX_CONNECTIONS);
                result.NumberOfConnections = GetUintValue(data, XNP_CONNECTIONS);

                // Build in Tests (BIT)
                var bit = GetUintValue(data, DIAGNOSTIC_BIT);

                // Each diagnostic is true when its bit is set. For example, bit = 0x0F gives
                // memory, analog chain, power supply and temperature true and the other five
                // false.
                result.MemoryDiagnosticOk = (bit & 0x01u) == 0x01u;
                result.AnalogChainDiagnosticOk = (bit & 0x02u) == 0x02u;
                result.PowerSupplyDiagnosticOk = (bit & 0x04u) == 0x04u;
                result.TemperatureDiagnosticOk = (bit & 0x08u) == 0x08u;
                result.DspCpuLoadDiagnosticOk = (bit & 0x10u) == 0x10u;
                result.RealTimeNetworkDiagnosticOk = (bit & 0x20u) == 0x20u;
                result.EthernetLeftPortRxQualityDiagnosticOk = (bit & 0x40u) == 0x40u;
                result.EthernetRightPortRxQualityDiagnosticOk = (bit & 0x80u) == 0x80u;
                result.EthernetGatewayPortRxQualityDiagnosticOk = (bit & 0x100u) == 0x100u;

                // Ethernet status
                var sectionStatusOffsetValueInBytes = _configurationMapping[_ethernetLinkStatusArrayElement.OffsetRef];
                // The offset field counts 4-byte words, hence the multiplication by 4, and the
                // size field is used as the number of 4-byte entries. For example, offset 3 and
                // size 3 read bytes 12, 16 and 20 as the left, right and gateway link states,
                // where a value of 1 means linked. Entries after the third are read but ignored.
                var sectionStatusSizeValueInBytes = _configurationMapping[_ethernetLinkStatusArrayElement.SizeRef];
                var sectionStatusOffsetInBytes = (int)BitConverter.ToUInt32(data[sectionStatusOffsetValueInBytes.Section].Data, sectionStatusOffsetValueInBytes.DataSizeOffset) * 4; // Offset is expressed in number of 4 bytes elements
                var sectionStatusSizeInBytes = BitConverter.ToUInt32(data[sectionStatusSizeValueInBytes.Section].Data, sectionStatusSizeValueInBytes.DataSizeOffset);
                for (uint statusIndex = 0; statusIndex < sectionStatusSizeInBytes; ++statusIndex)
                {
                    var status = BitConverter.ToUInt32(data[_ethernetLinkStatusArrayElement.Section].Data, sectionStatusOffsetInBytes);
                    sectionStatusOffsetInBytes += 4;
                    switch (statusIndex)
                    {
                        case 0:
                            result.EthernetLeftPortLinked = status == 1;
                            break;
                        case 1:
                            result.EthernetRightPortLinked = status == 1;
                            break;
                        case 2:
                            result.EthernetGatewayPortLinked = status == 1;
                            break;
                    }
                }

                // PTP Offset
                if (TryGetFloatValue(data, PTP_OFFSET, out var ptpOffsetValue) && ptpOffsetValue.HasValue)
                {
                    // PtpOffset, and DsiMaster below, are optional: when the description lacks
                    // them they keep 0 and false.
                    result.PtpOffset = ptpOffsetValue.Value;
                }

                if (TryGetBoolValue(data, DSI_MASTER_STATUS, out var dsiMasterValue) && dsiMasterValue.HasValue)
                {
                    result.DsiMaster = dsiMasterValue.Value;
                }

                // Paired device
                result.PairedDevice = GetStringValue(data, _pairingArrayElement);
            }
            // Returned by value. A missing or unsuccessful response yields the default struct,
            // with PairedDevice null.
            return result;
        }
                
        /// <summary>
        /// First throws InvalidOperationException when the node lists no endpoint, and the null
        /// check covers a null first entry. A failed connect is logged at debug level and rethrown,
        /// so GetInformation's handler waits 15 seconds before trying again.
        /// </summary>
        private XnpTcpSocket ConnectMainServiceTcpSocket()
        {
            var endpoint = _networkNode
                .MainService
                .EndPoints
                .First();
            if (endpoint == null)
            {
                throw new InvalidOperationException(
                    DmsLanguageResource.EmptyIpEndpoint);
            }

            var tcpSocket = new XnpTcpSocket(MainServiceMessageFactory);
            try
            {
                tcpSocket.Connect(endpoint);
            }
            catch
            {
                _logger.Debug(DmsLanguageResource.GettingInformationConnectionRefused, _networkNode.SerialNumber);
                throw;
            }

            return tcpSocket;
        }

        /// <summary>
        /// Field names looked up in the status packet description.
        /// </summary>
        private const string OPERATION_MODE = "OperMode";
        private const string DEVICE_LOCKED = "DeviceLocked";
        private const string PTP_SYNCHRONIZATION = "PtpSynch";
        private const string PTP_MASTER = "PtpMaster";
        private const string GLOBAL_SYNCHRONIZATION = "GlobalSynch";
        private const string XNP_CONNECTIONS = "XnpConnections";
        private const string XNP_MAX_CONNECTIONS = "XnpMaxConnections";
        private const string DSI_MASTER_STATUS = "DsiMaster";
        private const string DIAGNOSTIC_BIT = "DiagBit";
        private const string INCOMPATIBILITY_DETAIL = "Incompatibility";
        private const string PTP_OFFSET = "PtpOffset";
        private const string ETHERNET_LINK_STATUS = "EtherLinkPorts";
        private const string PAIRING = "Pairing";

        /// <summary>
        /// Creates a new parser and field map on each call, replacing the earlier ones. The
        /// Ethernet and pairing arrays are looked up without an existence check, while the
        /// incompatibility array is optional.
        /// </summary>
        private void Initialize(string packetDescription)
        {
            try
            {
                _parser = new XnpDmsGenericDataParser(packetDescription);

                _ethernetLinkStatusArrayElement = _parser.GetDataBlockArrayElement(ETHERNET_LINK_STATUS);
                _pairingArrayElement = _parser.GetDataBlockArrayElement(PAIRING);
                _incompatibilityArrayElement = _parser.ExistDataBlockArrayElement(INCOMPATIBILITY_DETAIL) 
                    ? _parser.GetDataBlockArrayElement(INCOMPATIBILITY_DETAIL) 
                    : null;

                // The size and offset references of the Ethernet and pairing arrays are looked up
                // like plain fields. Names the description lacks are skipped here rather than
                // treated as errors.
                string[] elementsToFind =
                {
                    OPERATION_MODE,
                    DEVICE_LOCKED,
                    PTP_SYNCHRONIZATION,
                    PTP_MASTER,
                    GLOBAL_SYNCHRONIZATION,
                    XNP_CONNECTIONS,
                    XNP_MAX_CONNECTIONS,
                    DSI_MASTER_STATUS,
                    DIAGNOSTIC_BIT,
                    PTP_OFFSET,
                    ETHERNET_LINK_STATUS,
                    _ethernetLinkStatusArrayElement.SizeRef,
                    _ethernetLinkStatusArrayElement.OffsetRef,
                    _pairingArrayElement.SizeRef,
                    _pairingArrayElement.OffsetRef
                };
                _configurationMapping = new Dictionary<string, ValueElement>();
                foreach (var element in elementsToFind)
                {
                    if (_parser.TryGetDataBlockValueElement(element, out var valueElement))
                    {
                        _configurationMapping[element] = valueElement;
                    }
                }
                // Unlike the indexer above, Add throws on a key already present; that exception is
                // wrapped like any other below.
                if (_incompatibilityArrayElement != null)
                {
                    _configurationMapping.Add(_incompatibilityArrayElement.SizeRef, _parser.GetDataBlockValueElement(_incompatibilityArrayElement.SizeRef));
                    _configurationMapping.Add(_incompatibilityArrayElement.OffsetRef, _parser.GetDataBlockValueElement(_incompatibilityArrayElement.OffsetRef));
                }
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable is true pass through unchanged; all others
                // become a FormatException that wraps the cause.
                if (e.IsUnwrappable())
                {
                    throw;
                }

                throw new FormatException(
                    DmsLanguageResource.InvalidPacketDescription, e);
            }
        }

        /// <summary>
        /// Reads one byte at the field's offset in its section; BitConverter.ToBoolean gives true
        /// for any nonzero byte.
        /// </summary>
        private bool GetBoolValue(
            XnpSectionCollection sectionCollection, string identifier)
        {
            var valueElement = _configurationMapping[identifier];
            return BitConverter.ToBoolean(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        }

        /// <summary>
        /// Same read as GetBoolValue, but an unknown field returns false with a null value instead
        /// of throwing.
        /// </summary>
        private bool TryGetBoolValue(
            XnpSectionCollection sectionCollection, string identifier, out bool? boolValue)
        {
            if (!_configurationMapping.ContainsKey(identifier))
            {
                boolValue = null;
                return false;
            }
            var valueElement = _configurationMapping[identifier];
            boolValue = BitConverter.ToBoolean(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
            return true;
        }

        /// <summary>
        /// Reads 4 bytes at the field's offset, in the host's byte order.
        /// </summary>
        private uint GetUintValue(
            XnpSectionCollection sectionCollection, string identifier)
        {
            var valueElement = _configurationMapping[identifier];
            return BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        }

        /// <summary>
        /// Reads 4 bytes as a single-precision float; an unknown field returns false and null.
        /// </summary>
        private bool TryGetFloatValue(
            XnpSectionCollection sectionCollection, string identifier, out float? floatValue)
        {
            if (!_configurationMapping.ContainsKey(identifier))
            {
                floatValue = null;
                return false;
            }
            var valueElement = _configurationMapping[identifier];
            floatValue = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
            return true;
        }

        /// <summary>
        /// Unlike the Ethernet array, the offset here is used directly as a byte offset. For
        /// example, offset 8 and size 5 copy bytes 8 to 12 of the array's section and decode them
        /// as UTF-8, while size 0 yields an empty string.
        /// </summary>
        private string GetStringValue(XnpSectionCollection sectionCollection, ArrayElement arrayElement)
        {
            var valueOffsetValueElement = _configurationMapping[arrayElement.OffsetRef];
            var valueSizeValueElement = _configurationMapping[arrayElement.SizeRef];
            int offset = (int)(BitConverter.ToUInt32(sectionCollection[valueOffsetValueElement.Section].Data, valueOffsetValueElement.DataSizeOffset));
            uint size = BitConverter.ToUInt32(sectionCollection[valueSizeValueElement.Section].Data, valueSizeValueElement.DataSizeOffset);
            if (size > 0)
            {
                var buffer = new byte[size];
                Buffer.BlockCopy(sectionCollection[arrayElement.Section].Data, offset, buffer, 0, (int)size);
                return Encoding.UTF8.GetString(buffer);
            }
            return string.Empty;
        }
        #endregion Private Methods
    }
}
