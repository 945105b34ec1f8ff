/*
 * Polls one DMS module over its main service TCP endpoint on a background thread. It publishes the
 * results through events: compatibility, NTP configuration, firmware versions, a decoded status
 * and the update time. StartGettingInformation starts GetInformation, which works in three steps.
 * It first retries once a minute until the device reports no required or available update. It then
 * reads the SystemStatus packet description once, and Initialize turns it into a map from element
 * names to section offsets. After that it polls every 15 seconds, each time on a fresh socket.
 * StopGettingInformation clears the running flag and pulses m_stopSync so that any pending wait
 * returns at once. Subclasses supply the message factory and the device info request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetFirmwareVersion;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetNtpConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.States.Dms;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace RalvaNex.Vm
{
    /// <summary>
    /// Base class providing DMS information.
    /// </summary>
    abstract class DmsModuleInformationProvider : IDisposable
    {
        #region Fields

        /// <summary>
        /// Element names looked up in the SystemStatus packet description; Initialize resolves them
        /// to section positions, and ReadStatus reads those positions.
        /// </summary>
        private const string OPERATION_MODE = @"OperMode";
        private const string PTP_SYNCHRONIZATION = @"PtpSynch";
        private const string PTP_MASTER = @"PtpMaster";
        private const string GLOBAL_SYNCHRONIZATION = @"GlobalSynch";
        private const string XNP_CONNECTIONS = @"XnpConnections";
        private const string XNP_MAX_CONNECTIONS = @"XnpMaxConnections";
        private const string DSI_MASTER_STATUS = @"DsiMaster";
        private const string DIAGNOSTIC_BIT = @"DiagBit";
        private const string INCOMPATIBILITY_DETAIL = @"Incompatibility";
        private const string ETHERNET_LINK_STATUS = @"EtherLinkPorts";
        private const string PAIRING = @"Pairing";

        /// <summary>
        /// Loop condition for GetInformation. It is set under m_sync by Start and Stop and read by
        /// the acquisition thread on every pass.
        /// </summary>
        private bool m_isRunning;
        private readonly DmsModuleNetworkNode m_networkNode;

        /// <summary>
        /// Created anew by each StartGettingInformation; StopGettingInformation calls Stop on its
        /// Thread.
        /// </summary>
        private MonitoredThread m_informationGetter; 

        #endregion

        #region Events

        /// <summary>
        /// All five events are raised from GetInformation on the acquisition thread, so handlers
        /// run there and not on the caller's thread.
        /// </summary>
        public event EventHandler<DmsModuleInformationProvider, EventArgs<DmsModuleStatus>> StatusReceived;
        public event EventHandler<DmsModuleInformationProvider, EventArgs<NtpConfiguration>> NtpConfigurationReceived;
        public event EventHandler<DmsModuleInformationProvider, EventArgs<XnpDeviceVersions>> DeviceVersionsReceived;
        public event EventHandler<DmsModuleInformationProvider, EventArgs<CompatibilityResult>> CompatibilityResultReceived;
        public event EventHandler<DmsModuleInformationProvider, EventArgs<DateTime>> UpdateTimeChanged;

        #endregion

        #region Virtual Properties

        /// <summary>
        /// When overridden to false, the NTP request is skipped in every poll.
        /// </summary>
        protected virtual bool SupportGetNtpConfiguration
        {
            get
            {
                return true;
            }
        }

        protected virtual bool SupportGetDeviceVersions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gates both the one-time packet description read and the status read. When it is false,
        /// Initialize never runs and the element mapping stays null.
        /// </summary>
        protected virtual bool SupportGetStatus
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Properties

        public bool StatusAcquisitionStarted
        {
            get
            {
                return m_isRunning;
            }
        }

        /// <summary>
        /// Used by ConnectMainServiceTcpSocket to build every socket, so it must return the factory
        /// that matches the module's protocol.
        /// </summary>
        protected abstract IXnpMessageFactory MainServiceMessageFactory
        {
            get;
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Sends the protocol-specific device info request on an already connected socket.
        /// CheckCompatibilityAndRaiseEvent reads the out result to decide whether polling may go
        /// on.
        /// </summary>
        protected abstract void GetDeviceInfo(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult);

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsModuleInformationProvider"/> class.
        /// </summary>
        /// <param name="networkNode">The network node.</param>
        protected DmsModuleInformationProvider(DmsModuleNetworkNode networkNode)
        {
            if (networkNode == null)
            {
                // A null node is rejected here, so every later use of m_networkNode can skip the
                // null check.
                throw new ArgumentNullException("networkNode");
            }
            // m_statusDateTime is static, so each construction replaces the list shared by all
            // instances with a one-element list holding XnpDateTime.MinValue; ReadStatus passes it
            // to GetData.Execute.
            m_statusDateTime = new List<XnpDateTime>(1) { XnpDateTime.MinValue };
            m_networkNode = networkNode;
        }

        #endregion

        #region Start and Stop Methods

        /// <summary>
        /// Starts the getting information.
        /// </summary>
        public void StartGettingInformation()
        {
            // A second Start without a Stop in between throws.
            if (m_isRunning)
            {
                throw new InvalidOperationException(@"Getting information has already started.");
            }

            lock (m_sync)
            {
                m_isRunning = true;
                // The thread name includes the module serial number, which tells apart the threads
                // of several modules.
                m_informationGetter = new MonitoredThread(new ThreadStart(GetInformation), @"Status receiver loop for dlm 3c3p " + m_networkNode.SerialNumber, true);
                m_informationGetter.Thread.Start();
            }
        }

        /// <summary>
        /// Stops the getting information.
        /// </summary>
        public void StopGettingInformation()
        {
            if (!m_isRunning)
            {
                throw new InvalidOperationException(@"Getting information has not yet started.");
            }
        
            lock (m_sync)
            {
                // The flag is cleared before the pulse, so a loop that misses the pulse because it
                // is mid-request still exits at its next m_isRunning check.
                m_isRunning = false;
                lock (m_stopSync)
                {
                    // Wakes a pending Monitor.Wait in GetInformation; that Wait then returns true
                    // and the method returns.
                    Monitor.PulseAll(m_stopSync);
                }

                m_informationGetter.Thread.Stop();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // StopGettingInformation takes m_sync again from inside this lock; C# monitors are
            // reentrant on the same thread, so this does not deadlock. When not running, Dispose
            // does nothing.
            lock (m_sync)
            {
                if (m_isRunning)
                {
                    StopGettingInformation();
                }
            }
        }

        #endregion

        #endregion

        #region Status Acquisition Method

        /// <summary>
        /// Runs on the monitored thread. Any failure other than abort or interrupt is logged, and
        /// after a 15-second wait the whole sequence restarts: the compatibility check and packet
        /// description are redone.
        /// </summary>
        private void GetInformation()
        {
            try
            {
                while (m_isRunning)
                {
                    try
                    {
                        // Each attempt opens and disposes its own socket. The loop ends only once
                        // compatibility passes, or returns when Stop pulses during the one-minute
                        // wait.
                        while (true)
                        {
                            using (XnpTcpSocket tcpSocket = ConnectMainServiceTcpSocket())
                            {
                                if (CheckCompatibilityAndRaiseEvent(tcpSocket))
                                {
                                    break;
                                }

                                // if update required, wait until it is done so we can read info afterwards
                                lock (m_stopSync)
                                {
                                    // A true result means Stop pulsed m_stopSync before the minute
                                    // elapsed.
                                    if (Monitor.Wait(m_stopSync, m_compatiblityIssueRetryTimeout))
                                    {
                                        return;
                                    }
                                }
                            }
                        }

                        if (SupportGetStatus)
                        {
                            using (XnpTcpSocket tcpSocket = ConnectMainServiceTcpSocket())
                            {
                                // Reads the layout of the SystemStatus data block. Because this
                                // sits inside the outer loop, the layout is read again after every
                                // error or loss of compatibility.
                                string packetDescription = GetPacketDescription.Execute(tcpSocket, DataClassId.SystemStatus, m_networkNode.SerialNumber);
                                Initialize(packetDescription);
                            }
                        }

                        // Each poll connects anew, and the socket is disposed at the end of the
                        // using block before the wait.
                        while (m_isRunning)
                        {
                            using (XnpTcpSocket tcpSocket = ConnectMainServiceTcpSocket())
                            {
                                // If a poll finds the device needs or offers an update, the loop
                                // waits a minute and then breaks back to the outer loop. That
                                // re-enters the compatibility retry and reloads the packet
                                // description.
                                if (!CheckCompatibilityAndRaiseEvent(tcpSocket))
                                {
                                    lock (m_stopSync)
                                    {
                                        if (Monitor.Wait(m_stopSync, m_compatiblityIssueRetryTimeout))
                                        {
                                            return;
                                        }
                                    }

                                    break;
                                }

                                // Each request is sent only when its feature is supported and a
                                // handler is attached, which spares a round trip when nobody
                                // listens.
                                if (SupportGetNtpConfiguration && NtpConfigurationReceived != null)
                                {
                                    NtpConfiguration ntpConfiguration = GetNtpConfiguration.Execute(tcpSocket);
                                    NtpConfigurationReceived(this, new EventArgs<NtpConfiguration>(ntpConfiguration));
                                }

                                if (SupportGetDeviceVersions && DeviceVersionsReceived != null)
                                {
                                    XnpDeviceVersions deviceVersions = GetFirmwareVersion.Execute(tcpSocket);
                                    DeviceVersionsReceived(this, new EventArgs<XnpDeviceVersions>(deviceVersions));
                                }

                                if (SupportGetStatus && StatusReceived != null)
                                {
                                    DmsModuleStatus status = ReadStatus(tcpSocket);                                    
                                    StatusReceived(this, new EventArgs<DmsModuleStatus>(status));
                                }

                                // Raised after every poll that passed the compatibility check,
                                // whichever other events fired.
                                if (UpdateTimeChanged != null)
                                {
                                    UpdateTimeChanged(this, new EventArgs<DateTime>(DateTime.UtcNow));
                                }
                            }

                            // sleep during a certain period before performing a new acquisition
                            lock (m_stopSync)
                            {
                                // A true result means Stop pulsed during the 15-second pause.
                                if (Monitor.Wait(m_stopSync, m_acquisitionPollingRate))
                                {
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Abort and interrupt go to the outer handlers, which log them as normal
                        // termination. Everything else is logged here and retried.
                        if (e is ThreadAbortException || e is ThreadInterruptedException)
                        {
                            throw;
                        }
                        _logger.Error(e);
                        lock (m_stopSync)
                        {
                            // The result of this Wait is ignored; whether the loop goes on depends
                            // only on the m_isRunning check that follows.
                            Monitor.Wait(m_stopSync, (int)m_acquisitionPollingRate.TotalMilliseconds);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                _logger.Debug(@"Status receiver thread for module 3C3P with SN {0} has been terminated successfully.", m_networkNode.SerialNumber);
            }
            catch (ThreadInterruptedException)
            {
                _logger.Debug(@"Status receiver thread for module 3C3P with SN {0} has been stopped successfully.", m_networkNode.SerialNumber);
            }
            catch (Exception e)
            {
                _logger.Error(e, @"Error while trying to get status of DMS module 3C3P with serial number {0}.", m_networkNode.SerialNumber);
            }
        }

        /// <summary>
        /// Raises CompatibilityResultReceived for every result, including failing ones, before
        /// evaluating it. It returns false only for UpdateAvailable and UpdateRequired and true for
        /// every other value.
        /// </summary>
        private bool CheckCompatibilityAndRaiseEvent(XnpTcpSocket socket)
        {
            CompatibilityResult compatibilityResult;
            GetDeviceInfo(socket, out compatibilityResult);
            if (CompatibilityResultReceived != null)
            {
                CompatibilityResultReceived(this, new EventArgs<CompatibilityResult>(compatibilityResult));
            }

            if (compatibilityResult == CompatibilityResult.UpdateAvailable)
            {
                _logger.Warning(@"LIB_DMS_NODE_CONNECTION_AVAILABLE", m_networkNode.SerialNumber);
                return false;
            }

            if (compatibilityResult == CompatibilityResult.UpdateRequired)
            {
                _logger.Warning(@"LIB_DMS_NODE_CONNECTION_REQUIRED", m_networkNode.SerialNumber);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses only the last message GetData returns, and decodes it only when its StatusId is 1.
        /// Otherwise the default-initialised struct is returned: all flags false and PairedDevice
        /// null.
        /// </summary>
        private DmsModuleStatus ReadStatus(XnpTcpSocket socket)
        {
            DmsModuleStatus result = new DmsModuleStatus();

            IEnumerable<GetDataResponseMessage> getDataMessages = GetData.Execute(socket, DataClassId.SystemStatus, 0, m_statusDateTime, m_networkNode.SerialNumber);
            if (getDataMessages.Any())
            {
                GetDataResponseMessage latestMessage = getDataMessages.Last();
                if (latestMessage.StatusId == 1)
                {
                    XnpSectionCollection sections = latestMessage.Sections;
                    // The uint is truncated to its low byte, and values that are not defined in
                    // OperatingMode become Undefined. For example, a raw value of 261 becomes 5,
                    // which is kept only if 5 is defined.
                    byte modeIndex = (byte)GetUintValue(sections, OPERATION_MODE);
                    result.OperatingMode = System.Enum.IsDefined(typeof(OperatingMode), modeIndex) ? (OperatingMode)modeIndex : OperatingMode.Undefined;
                    try
                    {
                        // The incompatibility block is optional. A parse failure raising
                        // ArgumentException is only logged and leaves Incompatibility unset, so it
                        // never fails the whole status.
                        if (m_incompatibilityArrayElement != null)
                        {
                            string incompatibilityXmlString = GetStringValue(sections, m_incompatibilityArrayElement);
                            result.Incompatibility = new IncompatibilityOperatingModeStatus(incompatibilityXmlString);
                        }
                    }
                    catch (ArgumentException e)
                    {
                        _logger.Warning(e, @"Incompatibility Operating Mode could not be read from status.");
                    }
                    result.PtpSynchronized = GetBoolValue(sections, PTP_SYNCHRONIZATION);
                    result.PtpMaster = GetBoolValue(sections, PTP_MASTER);
                    result.NtpSynchronized = GetBoolValue(sections, GLOBAL_SYNCHRONIZATION);
                    result.MaxNumberOfConnectionsReached = GetBoolValue(sections, XNP_MAX_CONNECTIONS);
                    result.NumberOfConnections = GetUintValue(sections, XNP_CONNECTIONS);
                    // Each set bit means the matching check passed. For example, 0x0005 sets
                    // MemoryDiagnosticOk and PowerSupplyDiagnosticOk and leaves the other seven
                    // false; bits above 0x0100 are ignored.
                    uint diagnosticBit = GetUintValue(sections, DIAGNOSTIC_BIT);
                    result.MemoryDiagnosticOk = (diagnosticBit & 0x0001) == 0x0001;
                    result.AnalogChainDiagnosticOk = (diagnosticBit & 0x0002) == 0x0002;
                    result.PowerSupplyDiagnosticOk = (diagnosticBit & 0x0004) == 0x0004;
                    result.TemperatureDiagnosticOk = (diagnosticBit & 0x0008) == 0x0008;
                    result.DspCpuLoadDiagnosticOk = (diagnosticBit & 0x0010) == 0x0010;
                    result.RealTimeNetworkDiagnosticOk = (diagnosticBit & 0x0020) == 0x0020;
                    result.EthernetLeftPortRxQualityDiagnosticOk = (diagnosticBit & 0x0040) == 0x0040;
                    result.EthernetRightPortRxQualityDiagnosticOk = (diagnosticBit & 0x0080) == 0x0080;
                    result.EthernetGatewayPortRxQualityDiagnosticOk = (diagnosticBit & 0x0100) == 0x0100;

                    var offsetElement = m_configurationMapping[m_ethernetLinkStatusArrayElement.OffsetRef];
                    var sizeElement = m_configurationMapping[m_ethernetLinkStatusArrayElement.SizeRef];
                    // Here the stored offset counts 4-byte words and is turned into a byte offset.
                    // For example, an offset value of 3 with size 2 reads the uints at bytes 12
                    // and 16.
                    Int32 offset = (int)(BitConverter.ToUInt32(sections[offsetElement.Section].Data, offsetElement.DataSizeOffset)) * 4;
                    UInt32 size = BitConverter.ToUInt32(sections[sizeElement.Section].Data, sizeElement.DataSizeOffset);
                    for (int i = 0; i < size; i++)
                    {
                        UInt32 etherLinkStatus = BitConverter.ToUInt32(sections[m_ethernetLinkStatusArrayElement.Section].Data, offset);
                        offset = offset + 4;
                        // Entries 0, 1 and 2 map to the left, right and gateway ports, and any
                        // further entries are read but ignored. Only a stored value of exactly 1
                        // counts as linked.
                        if (i == 0)
                        {
                            result.EthernetLeftPortLinked = etherLinkStatus == 1;
                        }
                        else if (i == 1)
                        {
                            result.EthernetRightPortLinked = etherLinkStatus == 1;
                        }
                        else if (i == 2)
                        {
                            result.EthernetGatewayPortLinked = etherLinkStatus == 1;
                        }
                    }

                    bool? dsiMaster;
                    // DsiMaster may be missing from the mapping, so it goes through the Try
                    // variant and stays false when absent.
                    if (TryGetBoolValue(sections, DSI_MASTER_STATUS, out dsiMaster))
                    {
                        if (dsiMaster.HasValue)
                        {
                            result.DsiMaster = dsiMaster.Value;
                        }
                    }

                    // The pairing block is read as UTF-8 text, and a zero length gives an empty
                    // string.
                    result.PairedDevice = GetStringValue(sections, m_pairingArrayElement);
                }
            }

            return result;
        }

        /// <summary>
        /// Connects the main service TCP socket.
        /// </summary>
        /// <returns></returns>
        private XnpTcpSocket ConnectMainServiceTcpSocket()
        {
            // Only the first endpoint of the main service is used. First() throws on an empty
            // list, and the null check covers a null entry.
            IPEndPoint m_mainServiceTcpEndpoint = m_networkNode.MainService.EndPoints.First();
            if (m_mainServiceTcpEndpoint == null)
            {
                throw new InvalidOperationException(@"The network node is unreachable or invalid.");
            }

            var result = new XnpTcpSocket(MainServiceMessageFactory);
            try
            {
                result.Connect(m_mainServiceTcpEndpoint);
            }
            catch
            {
                _logger.Debug(@"Failed to connect to DMS module 3C3P with SN {0}.", m_networkNode.SerialNumber);
                result.Dispose();
                throw;
            }

            return result;
        }

        #endregion

        #region Private Members

        #region TCP data Acquisition Thread methods

        /// <summary>
        /// Builds the lookup that every value getter depends on, so it must run before ReadStatus.
        /// Exceptions that ExceptionHelper.IsUnwrappable accepts are rethrown unchanged, and all
        /// others are wrapped in a FormatException.
        /// </summary>
        private void Initialize(string packetDescription)
        {
            try
            {
                m_parser = new XnpDmsGenericDataParser(packetDescription);
                m_ethernetLinkStatusArrayElement = m_parser.GetDataBlockArrayElement(ETHERNET_LINK_STATUS);
                m_pairingArrayElement = m_parser.GetDataBlockArrayElement(PAIRING);
                // The incompatibility array is looked up only when the description declares it;
                // otherwise it stays null and ReadStatus skips it.
                m_incompatibilityArrayElement = m_parser.ExistDataBlockArrayElement(INCOMPATIBILITY_DETAIL) ? m_parser.GetDataBlockArrayElement(INCOMPATIBILITY_DETAIL) : null;
                var usedElementNames = new string[]
                {
                    OPERATION_MODE,
                    PTP_SYNCHRONIZATION,
                    PTP_MASTER,
                    GLOBAL_SYNCHRONIZATION,
                    XNP_CONNECTIONS,
                    XNP_MAX_CONNECTIONS,
                    DSI_MASTER_STATUS,
                    DIAGNOSTIC_BIT,
                    m_ethernetLinkStatusArrayElement.SizeRef,
                    m_ethernetLinkStatusArrayElement.OffsetRef,
                    m_pairingArrayElement.SizeRef,
                    m_pairingArrayElement.OffsetRef
                };
                // A new dictionary replaces any earlier mapping, so a reloaded description never
                // mixes with the previous layout.
                m_configurationMapping = new Dictionary<string, ValueElement>();
                // Mapping construction. If an element is constant (e.g. because only 
                // one XTRAN card is present in the system, then it is removed from 
                // the parser. So the mapping may not be complete for all elements. 
                foreach (var elementName in usedElementNames)
                {
                    ValueElement valueElement;
                    if (m_parser.TryGetDataBlockValueElement(elementName, out valueElement))
                    {
                        m_configurationMapping[elementName] = valueElement;
                    }
                }

                if (m_incompatibilityArrayElement != null)
                {
                    // These two references come through GetDataBlockValueElement rather than the
                    // Try lookup, so they must resolve once the array exists.
                    m_configurationMapping.Add(m_incompatibilityArrayElement.SizeRef, m_parser.GetDataBlockValueElement(m_incompatibilityArrayElement.SizeRef));
                    m_configurationMapping.Add(m_incompatibilityArrayElement.OffsetRef, m_parser.GetDataBlockValueElement(m_incompatibilityArrayElement.OffsetRef));
                }
            }
            catch (Exception e)
            {
                if (ExceptionHelper.IsUnwrappable(e))
                {
                    throw;
                }
                throw new FormatException(@"Unable to get packet description.", e);
            }
        }

        #endregion

        #region Value getters

        /// <summary>
        /// The getters index m_configurationMapping directly. A name missing from the mapping
        /// throws KeyNotFoundException, which the acquisition loop logs before retrying.
        /// </summary>
        private bool GetBoolValue(XnpSectionCollection sectionCollection, string identifier)
        {
            ValueElement element = m_configurationMapping[identifier];
            return BitConverter.ToBoolean(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        private bool TryGetBoolValue(XnpSectionCollection sectionCollection, string identifier, out bool? boolValue)
        {
            if (!m_configurationMapping.ContainsKey(identifier))
            {
                boolValue = null;
                return false;
            }

            var element = m_configurationMapping[identifier];
            // boolValue always has a value when this returns true.
            boolValue = BitConverter.ToBoolean(sectionCollection[element.Section].Data, element.DataSizeOffset);
            return true;
        }

        private uint GetUintValue(XnpSectionCollection sectionCollection, string identifier)
        {
            ValueElement element = m_configurationMapping[identifier];
            return BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Unlike the Ethernet link array, this offset is already a byte offset. For example,
        /// offset 40 with length 6 copies bytes 40 to 45 and decodes them as UTF-8.
        /// </summary>
        private string GetStringValue(XnpSectionCollection sectionCollection, ArrayElement arrayElement)
        {
            var offsetElement = m_configurationMapping[arrayElement.OffsetRef];
            var sizeElement = m_configurationMapping[arrayElement.SizeRef];
            int offset = (int)BitConverter.ToUInt32(sectionCollection[offsetElement.Section].Data, offsetElement.DataSizeOffset);
            uint length = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data, sizeElement.DataSizeOffset);
            if (length > 0)
            {
                byte[] data = new byte[length];
                System.Buffer.BlockCopy(sectionCollection[arrayElement.Section].Data, offset, data, 0, (int)length);
                return Encoding.UTF8.GetString(data);
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Pause between polls; it is also the wait after a logged error.
        /// </summary>
        private static readonly TimeSpan m_acquisitionPollingRate = TimeSpan.FromSeconds(15.0);
        /// <summary>
        /// Wait between compatibility retries while the device reports an update.
        /// </summary>
        private static readonly TimeSpan m_compatiblityIssueRetryTimeout = TimeSpan.FromMinutes(1.0);
        private static IEnumerable<XnpDateTime> m_statusDateTime;
        /// <summary>
        /// m_sync serialises Start, Stop and Dispose. m_stopSync is the monitor that the loop waits
        /// on and that Stop pulses.
        /// </summary>
        private readonly object m_sync = new object();
        private readonly object m_stopSync = new object();
        private XnpDmsGenericDataParser m_parser;
        private static readonly Logger _logger = LoggerProvider.GetLogger(@"DmsModuleInformationProvider");
        
        /// <summary>
        /// These fields are written by Initialize and read by ReadStatus, both on the acquisition
        /// thread.
        /// </summary>
        private Dictionary<string, ValueElement> m_configurationMapping;
        private ArrayElement m_ethernetLinkStatusArrayElement;
        private ArrayElement m_pairingArrayElement;
        private ArrayElement m_incompatibilityArrayElement;

        #endregion
    }
    /// <summary>
    /// Structure holding OPERATION_MODE information from DMS.
    /// </summary>
    struct DmsModuleStatus
    {
        /// <summary>
        /// Filled by ReadStatus from a single GetData response, and passed to StatusReceived
        /// handlers by value.
        /// </summary>
        public OperatingMode OperatingMode { get; set; }

        public bool NtpSynchronized { get; set; }

        public bool PtpSynchronized { get; set; }

        public bool PtpMaster { get; set; }

        public bool MaxNumberOfConnectionsReached { get; set; }

        public UInt32 NumberOfConnections { get; set; }

        public bool EthernetLeftPortLinked { get; set; }

        public bool EthernetRightPortLinked { get; set; }

        public bool EthernetGatewayPortLinked { get; set; }

        public bool MemoryDiagnosticOk { get; set; }

        public bool AnalogChainDiagnosticOk { get; set; }

        public bool PowerSupplyDiagnosticOk { get; set; }

        public bool TemperatureDiagnosticOk { get; set; }

        public bool DspCpuLoadDiagnosticOk { get; set; }

        public bool RealTimeNetworkDiagnosticOk { get; set; }

        public bool EthernetLeftPortRxQualityDiagnosticOk { get; set; }

        public bool EthernetRightPortRxQualityDiagnosticOk { get; set; }

        public bool EthernetGatewayPortRxQualityDiagnosticOk { get; set; }

        /// <summary>
        /// Stays false when the status data block has no DsiMaster element.
        /// </summary>
        public bool DsiMaster { get; set; }

        public string PairedDevice { get; set; }

        /// <summary>
        /// Set only when the description declares an incompatibility block and its text parses.
        /// </summary>
        public IncompatibilityOperatingModeStatus Incompatibility { get; set; }
    }
}
