/*
 * Reads the status of one MPC4G2 SIL device over an XNP socket and turns the name-keyed values of
 * its reply into an Mpc4g2SilDeviceStatus. ReadStatus first gets a firmware compatibility result
 * from GetDeviceInfo and calls the base Initialize. It then requests the Status data class with
 * GetData.Execute, passing the stored serial number and the shared _statusDateTime list. Only the
 * last response message is read, and only when its StatusId is 1. Each value is copied over only
 * if its key is found and converts. SendStatus runs ReadStatus and raises StatusReceived, and the
 * two GetStatus…ToParse overrides give the base class the names it should parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetDeviceInfo;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

/// <summary>
/// Socket, Initialize and the TryGet…Value helpers are inherited from DeviceInfoGetter. This class
/// adds the mapping from reply keys to status properties and the lists of names to parse.
/// </summary>
public class Mpc4g2SilDeviceInfoGetter : DeviceInfoGetter
{
    #region Fields

    /// <summary>
    /// One logger for the whole class. In this class it is written to only when the status request
    /// or section reading throws.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(Mpc4g2SilDeviceInfoGetter).FullName);

    /// <summary>
    /// Section keys that name the three application diagnosis values in the status reply.
    /// </summary>
    private const string IVP_APP_DIAG_BIT = "IvpAppDiag";
    private const string SVPA_APP_DIAG_BIT = "SvpaAppDiag";
    private const string SVPB_APP_DIAG_BIT = "SvpbAppDiag";
    
    /// <summary>
    /// Section keys for the configuration signature's validity, operator name and operator PC id,
    /// looked up near the end of ReadStatus.
    /// </summary>
    private const string CONFIGURATION_SIGNATURE_VALIDITY = "ConfigurationSignatureValidity";
    private const string CONFIGURATION_SIGNATURE_OPERATOR_NAME = "ConfigurationSignatureOperatorName";
    private const string CONFIGURATION_SIGNATURE_OPERATOR_PC_ID = "ConfigurationSignatureOperatorPcId";

    /// <summary>
    /// Serial number given at construction; ReadStatus passes it to GetData.Execute with each
    /// status request.
    /// </summary>
    private readonly string _serialNumber;
    /// <summary>
    /// This field is static, so one list is shared by every instance of this class and each
    /// constructor overwrites it. It holds a single XnpDateTime.MinValue entry and is passed to
    /// every status request.
    /// </summary>
    private static IEnumerable<XnpDateTime> _statusDateTime;

    #endregion Fields

    #region Events

    /// <summary>
    /// SendStatus raises this with a freshly read status.
    /// </summary>
    public event EventHandler<Mpc4g2SilDeviceInfoGetter, EventArgs<Mpc4g2SilDeviceStatus>> StatusReceived;

    #endregion Events

    #region Constructors

    /// <summary>
    /// The base class also receives the serial number; this copy is kept for the GetData call in
    /// ReadStatus.
    /// </summary>
    public Mpc4g2SilDeviceInfoGetter(
        IEnumerable<IPEndPoint> endPoints,
        XnpMessageFactory messageFactory,
        string serialNumber)
        : base(endPoints, messageFactory, serialNumber)
    {
        _serialNumber = serialNumber;
        _statusDateTime = [XnpDateTime.MinValue];
    }

    /// <summary>
    /// Wraps an existing socket instead of endpoints; it stores the serial number and resets
    /// _statusDateTime the same way as the other constructor.
    /// </summary>
    public Mpc4g2SilDeviceInfoGetter(IXnpSocket socket, string serialNumber)
        : base(socket, serialNumber)
    {
        _serialNumber = serialNumber;
        _statusDateTime = [XnpDateTime.MinValue];
    }

    #endregion Constructors

    #region Public methods

    /// <summary>
    /// Runs the SIL device-info query on the given socket and hands back its compatibility verdict
    /// through the out parameter; ReadStatus calls it with the inherited Socket before every read.
    /// </summary>
    public override void GetDeviceInfo(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
    {
        compatibilityResult = Mpc4g2SilGetDeviceInfo.Execute(tcpSocket);
    }

    /// <summary>
    /// Reads the status of the MPC4G2_SIL connected device.
    /// </summary>
    /// <returns>Status of the MPC4G2_SIL connected device.</returns>
    public Mpc4g2SilDeviceStatus ReadStatus()
    {
        // A new status object is built on every call. Properties whose key is missing keep
        // whatever this type sets by default, and the object is returned even when the data
        // request throws.
        var status = new Mpc4g2SilDeviceStatus();
        // The compatibility query and Initialize run before the try block, so an exception from
        // either leaves ReadStatus without a return value.
        GetDeviceInfo(Socket, out var compatibilityResult);
        status.IsFirmwareCompatible = compatibilityResult;
        Initialize();
        
        GetDataResponseMessage[] getDataResponseMessage;

        try
        {
            // Asks for the Status data class for this serial number; the result is a sequence of
            // response messages.
            var readDataStatus = MainService.GetData.Execute(Socket, 
                DataClassId.Status, 
                0,
                _statusDateTime,
                _serialNumber);
            
            // An array result is reused and anything else is copied once, so the Any and the two
            // Last calls below do not enumerate the request result again.
            getDataResponseMessage = readDataStatus as GetDataResponseMessage[] ?? readDataStatus.ToArray();
            // Only the last message counts, and only when its StatusId is 1. An empty result or
            // any other StatusId leaves the status holding just its compatibility result.
            if (getDataResponseMessage.Any() && getDataResponseMessage.Last().StatusId == 1)
            {
                var sections = getDataResponseMessage.Last().Sections;

                // Add parsed values to an enum of the selected device with a safe cast
                if (TryGetUintValue(sections, "linkVPOperatingModeGet", out UInt32 operatingMode))
                {
                    // A number the enum does not define maps to Undefined, and so does a missing
                    // key in the else branch. OperatingMode is therefore always set once a reply
                    // is accepted.
                    status.OperatingMode = Enum.IsDefined(typeof(global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode), operatingMode)
                        ? (global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode)operatingMode
                        : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode.Undefined;
                }
                else
                {
                    status.OperatingMode = global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode.Undefined;
                }

                if (TryGetUintValue(sections, "linkVPMonitoringOperatingModeGet", out UInt32 monitoringOperatingMode))
                {
                    // Same rule as OperatingMode: a missing key or an undefined number gives
                    // Undefined.
                    status.MonitoringOperatingMode = Enum.IsDefined(typeof(global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2MonitoringOperatingMode), monitoringOperatingMode)
                        ? (global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2MonitoringOperatingMode)monitoringOperatingMode
                        : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2MonitoringOperatingMode.Undefined;
                }
                else
                {
                    status.MonitoringOperatingMode = global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2MonitoringOperatingMode.Undefined;
                }

                // SlotId has no fallback and changes only when the key is present.
                if (TryGetUintValue(sections, "slotNumber", out UInt32 slotNumber))
                {
                    status.SlotId = slotNumber;
                }

                // A missing key or an undefined number falls back to NormalOperation, not to an
                // Undefined member. In the same way, ProtectionConfigurationStatus further down
                // falls back to InvalidConfigCrc.
                status.LicensingStatus = TryGetUintValue(sections, "licenseStatus", out UInt32 licensingStatus)
                                         && Enum.IsDefined(typeof(global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2LicensingStatus), licensingStatus)
                    ? (global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2LicensingStatus)licensingStatus
                    : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2LicensingStatus.NormalOperation;

                // A missing key or an undefined number gives Undefined.
                status.ErrorClass = TryGetUintValue(sections, "linkVPErrorClass", out UInt32 errorClass)
                                    && Enum.IsDefined(typeof(global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2ErrorClass), errorClass)
                    ? (global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2ErrorClass)errorClass
                    : global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2ErrorClass.Undefined;

                if (TryGetUintValue(sections, "linkVPNumberOfConnections", out UInt32 currentNumberOfConnections))
                {
                    status.NumberOfConnections = currentNumberOfConnections;
                }

                // Assigned only when the key converts to a bool; otherwise the property keeps its
                // default.
                if (TryGetBoolValue(sections, "linkVPMaxNumberOfConnectionsReached", out bool reachedNumberOfConnections))
                {
                    status.MaxNumberOfConnectionsReached = reachedNumberOfConnections;
                }

                // Diagnosis bits
                if (TryGetUintValue(sections, IVP_APP_DIAG_BIT, out UInt32 lvpAppDiag))
                {
                    // The value is read through the class constant IVP_APP_DIAG_BIT, as the
                    // Standard getter does.
                    status.LvpAppDiag = lvpAppDiag;
                }

                // The literal key here has the same text as SVPA_APP_DIAG_BIT, and the next lookup
                // uses the same text as SVPB_APP_DIAG_BIT.
                if (TryGetUintValue(sections, "SvpaAppDiag", out UInt32 svpaAppDiag))
                {
                    status.SvpaAppDiag = svpaAppDiag;
                }

                if (TryGetUintValue(sections, "SvpbAppDiag", out UInt32 svpbAppDiag))
                {
                    status.SvpbAppDiag = svpbAppDiag;
                }

                if (TryGetUintValue(sections, "linkVPMonDiagnosticBit", out UInt32 monDiagnosticBit))
                {
                    status.MonitoringDiagnosticBit = monDiagnosticBit;
                }

                // SVP CPU load
                if (TryGetFloatValue(sections, "SvpCpuLoad", out float svpCpuLoad))
                {
                    // CPU and memory loads are stored exactly as read, as floats, with no scaling
                    // or range check.
                    status.SvpCpuLoad = svpCpuLoad;
                }

                // IVP CPU load
                if (TryGetFloatValue(sections, "IvpCpuLoad", out float ivpCpuLoad))
                {
                    status.IvpCpuLoad = ivpCpuLoad;
                }

                // SIVP CPU load
                if (TryGetFloatValue(sections, "SivpCpuLoad", out float sivpCpuLoad))
                {
                    status.SivpCpuLoad = sivpCpuLoad;
                }

                // SVP memory usage
                if (TryGetFloatValue(sections, "SvpMemLoad", out float svpMemLoad))
                {
                    status.SvpMemLoad = svpMemLoad;
                }

                // IVP memory usage
                if (TryGetFloatValue(sections, "IvpMemLoad", out float ivpMemLoad))
                {
                    status.IvpMemLoad = ivpMemLoad;
                }

                // SIVP memory usage
                if (TryGetFloatValue(sections, "SivpMemLoad", out float sivpMemLoad))
                {
                    status.SivpMemLoad = sivpMemLoad;
                }

                // Xnp Protection test time since last run
                if (TryGetUintValue(sections, "XnpProtTestTimeSinceLastRun", out uint secondsSinceLastProtectionTest))
                {
                    status.ProtectionTestTimeSinceLastRun = secondsSinceLastProtectionTest;
                }

                // Xnp Protection test time last result
                if (TryGetUintValue(sections, "XnpProtTestLastExecResult", out uint protectionTestLastExecResult))
                {
                    status.ProtectionTestTimeLastResult = protectionTestLastExecResult;
                }

                // Xnp Configuration CRC NonLicensed e Vision
                if (TryGetIntValue(sections, "ConfigurationID", out int configId))
                {
                    // ConfigurationID and GlobConfId are read as signed ints, while the CRC keys
                    // below are read as uints.
                    status.ConfigId = configId;
                }

                // Ds Configuration ID
                if (TryGetIntValue(sections, "GlobConfId", out int dsConfigurationId))
                {
                    status.CmConfigId = dsConfigurationId;
                }

                // Device configuration CRC
                if (TryGetUintValue(sections, "DeviceConfigurationCRC", out uint deviceConfigCrc))
                {
                    status.DeviceConfigCrc = deviceConfigCrc;
                }

                // CymeDor LANTARIA configuration hash
                if (TryGetStringValue(sections, "CymeDorLANTARIAConfigurationHash", out string cymeDorConfigHash))
                {
                    status.CymeDorConfigHash = cymeDorConfigHash;
                }
                
                // Digital system configuration CRC
                if (TryGetUintValue(sections, "DigSysConfigCRC", out uint dsDeviceConfigCrc))
                {
                    status.CmDeviceConfigCrc = dsDeviceConfigCrc;
                }
                // Digital system configuration user hash
                if (TryGetStringValue(sections, "DigSysConfigUserHash", out string dsDeviceConfigUserHash))
                {
                    status.CmUserConfigHash = dsDeviceConfigUserHash;
                }
                
                // Buttons status
                if (TryGetUintValue(sections, "MpcButtonsStatus", out UInt32 buttonsStatus))
                {
                    // Bit 0 of the button word drives UnlockButtonStatus and bit 1 drives
                    // ProtectionTestButtonStatus; higher bits are ignored. For example, a value of
                    // 3 sets both to true, and 2 gives false and true.
                    status.UnlockButtonStatus = (buttonsStatus & 0x01) == 0x01;
                    status.ProtectionTestButtonStatus = (buttonsStatus & 0x02) == 0x02;
                }
                
                // MPC Synchronization status
                if (TryGetBoolValue(sections, "MpcNtpSynchronized", out bool ntpSynchronized))
                {
                    status.NtpSynchronized = ntpSynchronized;
                }
                
                 // Configuration Signature CRC
                if (TryGetUintValue(sections, "ConfSignatureCRC", out uint configurationSignatureCrc))
                {
                    status.ConfigurationSignatureCrc = configurationSignatureCrc;
                }
                // Configuration validity
                if (TryGetBoolValue(sections, CONFIGURATION_SIGNATURE_VALIDITY, out bool configurationSignatureValidity))
                {
                    status.ConfigurationSignatureValidity = configurationSignatureValidity;
                }
                // Configuration Signature Time
                if (TryGetDateTimeValue(sections, "ConfSignatureTime", out XnpDateTime configurationSignatureTime))
                {
                    // Only the Time part of the returned XnpDateTime is kept.
                    status.ConfigurationSignatureTime = configurationSignatureTime.Time;
                }
                // Configuration Signature Operator Name
                if (TryGetStringValue(sections, CONFIGURATION_SIGNATURE_OPERATOR_NAME, out string configurationOperatorName))
                {
                    status.ConfigurationSignatureOperatorName = configurationOperatorName;
                }
                // Configuration Signature Operator PC Id
                if (TryGetStringValue(sections, CONFIGURATION_SIGNATURE_OPERATOR_PC_ID, out string configurationOperatorPcId))
                {
                    status.ConfigurationSignatureOperatorPcId = configurationOperatorPcId;
                }
                // System Configuration validity
                status.ProtectionConfigurationStatus =
                    TryGetUintValue(sections, "ProtConfigValidity_Bit0", out uint protectionConfigurationStatus)
                    && Enum.IsDefined(typeof(Mpc4g2ConfigurationStatus), protectionConfigurationStatus) ?
                        (Mpc4g2ConfigurationStatus)protectionConfigurationStatus : 
                        Mpc4g2ConfigurationStatus.InvalidConfigCrc;

                // MPC4 Serial Number
                if (TryGetStringValue(sections, "Mpc4SerialNumber", out string mpc4SerialNb))
                {
                    status.Mpc4SerialNumber = mpc4SerialNb;
                }
                // IOC4 Serial Number
                if (TryGetStringValue(sections, "Ioc4SerialNumber", out string ioc4SerialNb))
                {
                    status.Ioc4SerialNumber = ioc4SerialNb;
                }
            }
        }

        catch (Exception ex)
        {
            // Any exception from the request or from reading the sections is logged and swallowed,
            // and the partly filled status is still returned.
            _logger.Error(ex, "Failed to read status of Mpc4g2Sil device.");
        }

        return status;
    }

    #endregion Public methods

    #region Protected methods

    /// <summary>
    /// Plain value names for the base class to parse from status data. Entries ending in [] are
    /// passed with that suffix as they are.
    /// </summary>
    protected override string[] GetStatusValuesToParse()
    {
        return
        [
            "linkVPOperatingModeGet",
            "linkVPMonitoringOperatingModeGet",
            "slotNumber",
            "linkVPMProtectionFunctionsEnaGet",
            "linkVPFirmwareVersion",
            "NI1GlobalDeviceConfiguration",
            "NI2GlobalDeviceConfiguration",
            "numberOfcomputationIvpTask",
            "NI3GlobalDeviceConfiguration",
            "NI4GlobalDeviceConfiguration",
            "NI6GlobalDeviceConfiguration",
            "NI5GlobalDeviceConfiguration",
            "NI8GlobalDeviceConfiguration",
            "NI7GlobalDeviceConfiguration",
            "NI10GlobalDeviceConfiguration",
            "NI11GlobalDeviceConfiguration",
            "NI12GlobalDeviceConfiguration",
            "NI13GlobalDeviceConfiguration",
            "NI14GlobalDeviceConfiguration",
            "NI15GlobalDeviceConfiguration",
            "NI49GlobalDeviceConfiguration",
            "NI56GlobalDeviceConfiguration",
            "NI57GlobalDeviceConfiguration",
            "NI90SivpObtainObj",
            "NI90SivpDiObj[]",
            "numberOfcomputationSivpTask",
            "workParameterSetId",
            "numberOfActiveConnections",
            "ConnectionsActive",
        ];
    }

    /// <summary>
    /// Array names for the base class, given separately from the plain value names above.
    /// </summary>
    protected override string[] GetStatusArrayToParse()
    {
        return
        [
            "ECF1SivpParamObj[]",
            "ECF2SivpParamObj[]",
            "ECF3SivpParamObj[]",
            "ECF4SivpParamObj[]",
            "ECFsxtHashVTGenSysConfigObj[]",
            "ECF5SivpParamObj[]",
        ];
    }

    protected override void SendStatus()
    {
        // The null-conditional call also skips evaluating its arguments, so ReadStatus and its
        // device requests run only when StatusReceived has a handler.
        StatusReceived?.Invoke(this, new EventArgs<Mpc4g2SilDeviceStatus>(ReadStatus()));
    }

    #endregion Protected methods
}
