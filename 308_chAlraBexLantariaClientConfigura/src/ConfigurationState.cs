/*
 * Lists the possible states of a device's configuration, covering successful, failed, cancelled
 * and rolled-back outcomes of configuring and activating it, plus cases where its status cannot be
 * determined.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// State of the configuration of a device.
    /// </summary>
    public enum ConfigurationState
    {
        Configured,

        ConfigurationFailed,

        AlreadyConfigured,

        NotConfigured,

        Unreachable,

        Unknown,

        ActivationFailed,

        Activated,

        RollbackFailed,

        DeviceNotCompatible,

        AlarmBypass,

        StatusNotAvailable,

        ActivationCancelled,

        TransmissionError,

        WriteFailure,

        OperationFailed,

        PartiallyFailed,

        Rollbacked
    }
}
