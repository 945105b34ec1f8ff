/*
 * Polls a device over an XNP socket on a background thread and turns its status packets into typed
 * values. StartGettingInformation connects, sets AcquisitionRunning and starts a worker thread.
 * Every ten seconds the worker raises the NTP and firmware-version events, calls the subclass's
 * SendStatus and then raises UpdateTimeChanged. StopGettingInformation disconnects, clears the
 * flag and pulses _stopSync to cut the worker's wait short. Initialize reads the status packet
 * description once and maps requested identifiers to element positions, which the TryGet helpers
 * use to pull values out of a received section collection.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Configuration;
using Threading;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using MainService;
using ch.AlraBex.Lantaria.Xnp;

/// <summary>
/// Base class for status information fetching.
/// </summary>
public abstract class DeviceInfoGetter : IDisposable
{
    #region Constants
    /// <summary>
    /// Identifiers of the same kind that Initialize looks up in the status packet description and
    /// that the TryGet helpers take as keys.
    /// </summary>
    protected const string OPERATION_MODE = "OperMode";
    protected const string MONITORING_OPERATION_MODE = "CmStatus";
    protected const string ERROR_CLASS = "ErrorClass";
    protected const string XNP_CONNECTIONS = "XnpConnections";
    protected const string XNP_MAX_CONNECTIONS = "XnpMaxConnections";
    protected const string MONITORING_DIAGNOSTIC_BIT = "CmAppDiag";
    protected const string SVP_CPU_LOAD = "SvpCpuLoad";
    protected const string IVP_CPU_LOAD = "IvpCpuLoad";
    protected const string SIVP_CPU_LOAD = "SivpCpuLoad";
    protected const string SVP_MEM_LOAD = "SvpMemLoad";
    protected const string IVP_MEM_LOAD = "IvpMemLoad";
    protected const string SIVP_MEM_LOAD = "SivpMemLoad";
    protected const string NTP_SYNC_STATUS = "NtpSynchronizationStatus";
    protected const string BUTTON_STATUS = "ButtonStatus";
    protected const string CONFIG_ID = "ConfigId";
    protected const string CM_CONFIG_ID = "CmConfigId";
    protected const string DEVICE_CONFIG_CRC = "CardConfigurationCrc";
    protected const string USER_CONFIG_INFO = "UserConfigurationInfo";
    protected const string CM_DEVICE_CONFIG_CRC = "CmCardConfigurationCrc";
    protected const string CM_USER_CONFIG_INFO = "CmUserConfigurationInfo";
    protected const string PROTECTION_TEST_TIME_SINCE_LAST_RUN = "ProofTestTimeSinceLastRun";
    protected const string PROTECTION_TEST_TIME_LAST_RESULT = "ProofTestLastResult";
    protected const string SLOT_ID = "VmeSlotId";
    protected const string LICENSING_STATUS_ID = "CmLicStatus";
    protected const string PROTECTION_CONFIGURATION_STATUS = "ConfigStatus";
    protected const string MPC4_SERIAL_NUMBER = "CardSerialNumber";
    protected const string IOC4_SERIAL_NUMBER = "Ioc4SerialNumber";
    protected const string CONFIGURATION_SIGNATURE_CRC = "ConfigurationSignatureCrc";
    protected const string CONFIGURATION_SIGNATURE_TIME = "ConfigurationSignatureTime";
    #endregion

    #region Private Members
    /// <summary>
    /// Pause between polling cycles and after a failed cycle; both waits end early when a pulse on
    /// _stopSync reaches a waiting worker.
    /// </summary>
    private static readonly TimeSpan _acquisitionPollingRate = TimeSpan.FromSeconds(10);
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Vm600.Xnp.Mpc4g2");
    
    private MonitoredThread _informationGetter;
    /// <summary>
    /// Maps each identifier to its value element. Initialize fills it with the requested values the
    /// descriptor declares, plus the offset and size references of each mapped array. It is null
    /// until Initialize has run.
    /// </summary>
    private Dictionary<string, ValueElement> _valueElementsConfigurationMapping;
    /// <summary>
    /// Maps each requested array identifier that the descriptor declares to its array element; only
    /// TryGetStringValue reads it.
    /// </summary>
    private Dictionary<string, ArrayElement> _arrayElementsConfigurationArrayMapping;
    private XnpMpc4g2GenericDataParser _statusParser;
    /// <summary>
    /// _sync serialises start, stop and dispose, while _stopSync is the monitor the worker waits on
    /// so that a stop can wake it.
    /// </summary>
    private readonly object _sync = new();
    private readonly object _stopSync = new();
    private readonly IEnumerable<IPEndPoint> _endPoints;
    private readonly XnpMessageFactory _messageFactory;
    private readonly string _serialNumber;
    /// <summary>
    /// Set only after both mappings are built without error, so a failed Initialize is attempted
    /// again on the next call.
    /// </summary>
    private bool _isInitialized;
    #endregion

    #region Properties
    protected IXnpSocket Socket { get; private set; }

    /// <summary>
    /// Written under _sync but read without it by the start and stop guards and by the worker's
    /// loop conditions.
    /// </summary>
    public bool AcquisitionRunning { get; private set; }
    #endregion

    #region Events
    /// <summary>
    /// Raised by CheckCompatibilityAndRaiseEvent on the caller's thread. The other three events are
    /// raised from the worker thread in each polling cycle, in the order NTP, versions, update
    /// time.
    /// </summary>
    public event EventHandler<DeviceInfoGetter, EventArgs<CompatibilityResult>> CompatibilityResultReceived;
    public event EventHandler<DeviceInfoGetter, EventArgs<XnpDeviceVersions>> DeviceVersionsReceived;
    public event EventHandler<DeviceInfoGetter, EventArgs<DateTime>> UpdateTimeChanged;
    public event EventHandler<DeviceInfoGetter, EventArgs<NtpConfiguration>> NtpConfigurationReceived;
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor taking the endpoints of the device
    /// </summary>
    protected DeviceInfoGetter(IEnumerable<IPEndPoint> endPoints, XnpMessageFactory messageFactory, string serialNumber)
    {
        _serialNumber = serialNumber;
        _messageFactory = messageFactory;
        _endPoints = endPoints;
        // The socket is created unconnected here; the first connection attempt happens in
        // StartGettingInformation.
        Socket = new XnpTcpSocket(_messageFactory);
    }

    /// <summary>
    /// Constructor taking an existing socket
    /// </summary>
    protected DeviceInfoGetter(IXnpSocket socket, string serialNumber)
    {
        // This constructor leaves _endPoints and _messageFactory unset.
        Socket = socket;
        _serialNumber = serialNumber;
    }
    #endregion
    
    /// <summary>
    /// Fetches compatibility information.
    /// </summary>
    public abstract void GetDeviceInfo(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult);

    #region Public Methods
    /// <summary>
    /// A failed first connect is only logged and acquisition still starts. If a request on the
    /// unconnected socket throws, the worker goes into its error path, which tries to connect again
    /// after the pause.
    /// </summary>
    public void StartGettingInformation()
    {
        if (AcquisitionRunning)
            throw new InvalidOperationException("Already getting card status.");

        lock (_sync)
        {
            try
            {
                Socket.Connect(_endPoints.GetFirstRespondingEndPoint());
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while trying to create a connection, maybe not possible because nobody is responding. Reconnection will be tried later.");
            }

            // Set before the thread starts so the worker's loop condition is true on its first
            // check.
            AcquisitionRunning = true;

            _informationGetter = new MonitoredThread(GetInformation, "Mpc4DeviceStatus | SerialNumber: " + _serialNumber, true);
            _informationGetter.Thread.Start();
        }
    }

    /// <summary>
    /// Disconnects, then clears the flag and pulses _stopSync. A worker already inside Monitor.Wait
    /// wakes and returns at once. A worker busy in a request misses the pulse, so its next wait
    /// runs the full ten seconds before the loop sees the cleared flag.
    /// </summary>
    public void StopGettingInformation()
    {
        if (!AcquisitionRunning)
            throw new InvalidOperationException("Not getting card information.");

        lock (_sync)
        {
            try
            {
                Socket.Disconnect(false);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while stopping to read devices status information.");
            }

            AcquisitionRunning = false;

            lock (_stopSync)
            {
                Monitor.PulseAll(_stopSync);
            }
        }
    }

    /// <summary>
    /// Calling StopGettingInformation while holding _sync works because Monitor locks are
    /// re-entrant on the same thread. The flag check makes Dispose a no-op when acquisition is not
    /// running, instead of the exception StopGettingInformation would throw.
    /// </summary>
    public void Dispose()
    {
        lock (_sync)
        {
            if (!AcquisitionRunning)
                return;

            StopGettingInformation();
        }
    }
    #endregion

    /// <summary>
    /// Checks device compatibility and raises the compatibility event.
    /// </summary>
    /// <param name="socket">The socket to check</param>
    /// <returns>True if compatible, false if blocking incompatibility</returns>
    public bool CheckCompatibilityAndRaiseEvent(IXnpSocket socket)
    {
        // The event fires for every result before it is judged, so listeners also see blocking
        // results.
        GetDeviceInfo(socket, out var compatibilityResult);
        CompatibilityResultReceived?.Invoke(this, new EventArgs<CompatibilityResult>(compatibilityResult));

        // Only RebootRequired and TooOld block; any other result, including values not listed,
        // returns true.
        switch (compatibilityResult)
        {
            case CompatibilityResult.RebootRequired:
                _logger.Warning("Device {0} is not compatible without a reboot", _serialNumber);
                return false;
            case CompatibilityResult.TooOld:
                _logger.Warning("Device {0} is not compatible - Firmware update required", _serialNumber);
                return false;
        }

        return true;
    }

    /// <summary>
    /// Must complete before any TryGet helper runs, because the mapping dictionaries are created
    /// only here and are null before.
    /// </summary>
    protected void Initialize()
    {
        if (_isInitialized)
            return;

        try
        {
            // Asks the device over Socket for the description of the Status data class; the parser
            // then indexes that description by identifier.
            var dataBlock = GetPacketDescription.Execute(Socket, DataClassId.Status, _serialNumber);
            _statusParser = new XnpMpc4g2GenericDataParser(dataBlock);

            var declaredIdentifiers = GetStatusValuesToParse();
            _valueElementsConfigurationMapping = new Dictionary<string, ValueElement>();
            foreach (var identifier in declaredIdentifiers)
            {
                // Identifiers the descriptor does not declare are skipped without error, so the
                // matching TryGet helper later returns false for them.
                if (_statusParser.TryGetDataBlockValueElement(identifier, out var valueElemet))
                {
                    _valueElementsConfigurationMapping[identifier] = valueElemet;
                }
            }

            var declaredArrayIdentifier = GetStatusArrayToParse();
            _arrayElementsConfigurationArrayMapping = new Dictionary<string, ArrayElement>();
            foreach (var identifier in declaredArrayIdentifier)
            {
                if (_statusParser.TryGetDataBlockArrayElement(identifier, out var arrayElement))
                {
                    _arrayElementsConfigurationArrayMapping[identifier] = arrayElement;
                }
            }

            // An array's offset and size are themselves value elements. Adding them here lets
            // TryGetStringValue locate the bytes even when those identifiers were not requested.
            foreach (var arrayElementEntry in _arrayElementsConfigurationArrayMapping)
            {
                if (_statusParser.TryGetDataBlockValueElement(arrayElementEntry.Value.OffsetRef, out var offsetValueElement))
                {
                    _valueElementsConfigurationMapping[arrayElementEntry.Value.OffsetRef] = offsetValueElement;
                }
                if (_statusParser.TryGetDataBlockValueElement(arrayElementEntry.Value.SizeRef, out var sizeValueElement))
                {
                    _valueElementsConfigurationMapping[arrayElementEntry.Value.SizeRef] = sizeValueElement;
                }
            }

            _isInitialized = true;
        }
        catch (Exception ex)
        {
            // Exceptions that ExceptionHelper.IsUnwrappable accepts are rethrown unchanged; all
            // others become a FormatException. In both cases _isInitialized stays false.
            if (ExceptionHelper.IsUnwrappable(ex))
                throw;

            throw new FormatException("Unable to parse device status data block.", ex);
        }
    }

    /// <summary>
    /// Helper method to parse uint values from the descriptor.
    /// </summary>
    protected bool TryGetUintValue(XnpSectionCollection sectionCollection, string identifier, out uint value)
    {
        // Reads four bytes with BitConverter at the element's DataSizeOffset within the element's
        // section; for example, DataSizeOffset 8 reads bytes 8 to 11. If Initialize did not map
        // the identifier, it returns false with 0.
        if (!_valueElementsConfigurationMapping.TryGetValue(identifier, out var valueElement))
        {
            value = 0;
            return false;
        }

        value = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        return true;
    }

    /// <summary>
    /// Helper method to parse int values from the descriptor.
    /// </summary>
    protected bool TryGetIntValue(XnpSectionCollection sectionCollection, string identifier, out int value)
    {
        // Same layout as TryGetUintValue, read as a signed 32-bit value.
        if (!_valueElementsConfigurationMapping.TryGetValue(identifier, out var valueElement))
        {
            value = 0;
            return false;
        }

        value = BitConverter.ToInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        return true;
    }

    /// <summary>
    /// Helper method to parse bool values from the descriptor.
    /// </summary>
    protected bool TryGetBoolValue(XnpSectionCollection sectionCollection, string identifier, out bool value)
    {
        if (!_valueElementsConfigurationMapping.TryGetValue(identifier, out var valueElement))
        {
            value = false;
            return false;
        }

        // BitConverter.ToBoolean looks at a single byte, and any non-zero byte gives true.
        value = BitConverter.ToBoolean(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        return true;
    }

    /// <summary>
    /// Helper method to parse float values from the descriptor.
    /// </summary>
    protected bool TryGetFloatValue(XnpSectionCollection sectionCollection, string identifier, out float value)
    {
        if (!_valueElementsConfigurationMapping.TryGetValue(identifier, out var valueElement))
        {
            value = 0;
            return false;
        }

        // Four bytes read as a single-precision float.
        value = BitConverter.ToSingle(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        return true;
    }

    /// <summary>
    /// Helper method to parse DateTime values from the descriptor.
    /// </summary>
    protected bool TryGetDateTimeValue(XnpSectionCollection sectionCollection, string identifier, out XnpDateTime value)
    {
        if (!_valueElementsConfigurationMapping.TryGetValue(identifier, out var valueElement))
        {
            value = new XnpDateTime();
            return false;
        }

        // Two consecutive 32-bit values, at the offset and at offset plus 4, build the
        // XnpDateTime, so this element spans eight bytes.
        value = new XnpDateTime(BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset),
                                BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset + 4));
        return true;
    }

    /// <summary>
    /// Helper method to parse string values from the descriptor.
    /// </summary>
    protected bool TryGetStringValue(XnpSectionCollection sectionCollection, string identifier, out string value)
    {
        // A string needs three mappings: the array element and its offset and size references. If
        // any one is missing, the result is null and false.
        if (!_arrayElementsConfigurationArrayMapping.TryGetValue(identifier, out var arrayElement))
        {
            value = null;
            return false;
        }

        if (!_valueElementsConfigurationMapping.TryGetValue(arrayElement.OffsetRef, out var offsetValueElement) ||
            !_valueElementsConfigurationMapping.TryGetValue(arrayElement.SizeRef, out var sizeValueElement))
        {
            value = null;
            return false;
        }

        // Offset and size are read from the same received packet, so the string's position and
        // length can differ from packet to packet.
        var offset = (int) BitConverter.ToUInt32(sectionCollection[offsetValueElement.Section].Data, offsetValueElement.DataSizeOffset);
        var size = (int) BitConverter.ToUInt32(sectionCollection[sizeValueElement.Section].Data, sizeValueElement.DataSizeOffset);
        var rawData = new byte[size];
        var data = sectionCollection[arrayElement.Section].Data;
        // Guards the copy against a section too short for the announced range; for example, offset
        // 16 and size 10 need at least 26 bytes.
        if (data.Length < offset + size)
        {
            value = null;
            return false;
        }
        Buffer.BlockCopy(data, offset, rawData, 0, size);

        // Decoded as UTF-8 over the full size, so any padding bytes inside the range become part
        // of the string.
        value = System.Text.Encoding.UTF8.GetString(rawData);
        return true;
    }

    /// <summary>
    /// Worker body. The inner loop runs the cycle while acquisition is on. An exception from any
    /// step is logged and followed by one polling-period wait and a reconnect attempt, after which
    /// the outer loop restarts the cycle from the NTP request. The outer catch logs anything that
    /// escapes this recovery path, and the thread then ends.
    /// </summary>
    private void GetInformation()
    {
        try
        {
            while (AcquisitionRunning)
            {
                try
                {
                    while (AcquisitionRunning)
                    {
                        NtpConfigurationReceived?.Invoke(this, new EventArgs<NtpConfiguration>(GetNtpConfiguration.Execute(Socket)));
                        DeviceVersionsReceived?.Invoke(this, new EventArgs<XnpDeviceVersions>(MainService.GetFirmwareVersion.GetFirmwareVersion.Execute(Socket)));

                        SendStatus();

                        UpdateTimeChanged?.Invoke(this, new EventArgs<DateTime>(DateTime.UtcNow));

                        lock (_stopSync)
                        {
                            // Monitor.Wait returns true only when pulsed, so a stop that arrives
                            // during the wait ends the thread at once. On timeout the loop checks
                            // the flag again.
                            if (Monitor.Wait(_stopSync, _acquisitionPollingRate))
                                return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    lock (_stopSync)
                    {
                        // The return value is ignored here, so a pulse only shortens the pause.
                        // The reconnect below still runs before the outer loop checks the flag.
                        Monitor.Wait(_stopSync, (int)_acquisitionPollingRate.TotalMilliseconds);
                    }

                    ReconnectSocketIfNeeded();
                }
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Unable to get devices status information for card {0}", _serialNumber);
        }
    }

    private void ReconnectSocketIfNeeded()
    {
        // Handles a null Socket by creating a new socket from _messageFactory before connecting.
        if (Socket == null)
        {
            var tmp = new XnpTcpSocket(_messageFactory);
            Socket = tmp;
        }

        // A socket that reports itself connected is kept, so an error not tied to the connection
        // just leads to the next cycle on the same socket.
        if (!Socket.Connected)
        {
            try
            {
                Socket.Connect(_endPoints.GetFirstRespondingEndPoint());
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while trying to create a connection, maybe not possible because nobody is responding. Reconnection will be tried later.");
            }
        }
    }

    /// <summary>
    /// Override to specify which status values to parse.
    /// </summary>
    protected abstract string[] GetStatusValuesToParse();

    /// <summary>
    /// Override to specify which status arrays to parse.
    /// </summary>
    protected abstract string[] GetStatusArrayToParse();

    /// <summary>
    /// Override to process and send the parsed status values.
    /// </summary>
    protected abstract void SendStatus();
}
