/*
 * Holds one snapshot of an MPC4 device's status as settable properties behind IDeviceStatus. The
 * constructor sets starting values for the enum-typed properties. DeviceStatusType reports the
 * runtime type of the instance.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

using System;
using Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

/// <summary>
/// Represents MPC4 device status information.
/// </summary>
public class DeviceStatus : IDeviceStatus
{
    /// <summary>
    /// Only the enum-typed properties get explicit starting values. Numeric, bool and string
    /// properties keep their defaults of zero, false and null, and ConfigurationSignatureTime stays
    /// DateTime.MinValue.
    /// </summary>
    public DeviceStatus()
    {
        OperatingMode = Mpc4g2OperatingMode.NotAvailable;
        ErrorClass = Mpc4g2ErrorClass.NoError_FirmwareIncompatible;
        ProtectionConfigurationStatus = Mpc4g2ConfigurationStatus.Unknown;
        MonitoringOperatingMode = Mpc4g2MonitoringOperatingMode.Unknown;
        LicensingStatus = Mpc4g2LicensingStatus.Unknown;
        IsFirmwareCompatible = CompatibilityResult.Compatible;
    }

    public Mpc4g2OperatingMode OperatingMode { get; set; }
    public Mpc4g2MonitoringOperatingMode MonitoringOperatingMode { get; set; }
    public Mpc4g2ErrorClass ErrorClass { get; set; }
    public uint LvpAppDiag { get; set; }
    public uint SvpaAppDiag { get; set; }
    public uint SvpbAppDiag { get; set; }
    public bool MaxNumberOfConnectionsReached { get; set; }
    public uint NumberOfConnections { get; set; }
    public uint MonitoringDiagnosticBit { get; set; }
    public float SvpCpuLoad { get; set; }
    public float IvpCpuLoad { get; set; }
    public float SivpCpuLoad { get; set; }
    public float SvpMemLoad { get; set; }
    public float IvpMemLoad { get; set; }
    public float SivpMemLoad { get; set; }
    public bool UnlockButtonStatus { get; set; }
    public bool ProtectionTestButtonStatus { get; set; }
    public int ConfigId { get; set; }
    public int CmConfigId { get; set; }
    /// <summary>
    /// CRC of the device configuration
    /// </summary>
    public uint DeviceConfigCrc { get; set; }
    /// <summary>
    /// Hash string of the configuration.
    /// </summary>
    public string CymeDorConfigHash { get; set; }
    public uint CmDeviceConfigCrc { get; set; }
    /// <summary>
    /// Hash string of the configuration.
    /// </summary>
    public string CmUserConfigHash { get; set; }
    public string Mpc4SerialNumber { get; set; }
    public string Ioc4SerialNumber { get; set; }
    public bool NtpSynchronized { get; set; }
    public uint ProtectionTestTimeSinceLastRun { get; set; }
    public uint ProtectionTestTimeLastResult { get; set; }
    public uint SlotId { get; set; }
    public Mpc4g2LicensingStatus LicensingStatus { get; set; }
    public Mpc4g2ConfigurationStatus ProtectionConfigurationStatus { get; set; }
    public CompatibilityResult IsFirmwareCompatible { get; set; }
    public uint ConfigurationSignatureCrc { get; set; }
    public DateTime ConfigurationSignatureTime { get; set; }
    /// <summary>
    /// Computed with GetType on each read, so an instance of a derived class reports the derived
    /// type, not DeviceStatus.
    /// </summary>
    public Type DeviceStatusType => GetType();
}
