/*
 * Drives one card through a dry-run check, a real configuration write and an optional rollback,
 * and records each outcome in state, info text and exception properties for the caller to show.
 * PrepareConfiguration must run first: it resolves the card's endpoints, checks firmware
 * compatibility, builds the target configuration from Configuration, reads the card's current one
 * and makes a dry-run write to learn whether anything would change. ConfigureCard then performs
 * the real write with the same pair of configurations, and RollbackCard writes the saved old
 * configuration back. Each of these three methods catches its own errors, maps them to a failure
 * state with a message, and logs them instead of rethrowing.
 */
using System;
using System.Threading;
using ch.AlraBex.Lantaria.Belrevia.Driver;
using ch.AlraBex.Lantaria.Belrevia.Protocol;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Xnp;
using ConfigurationState = ch.AlraBex.Lantaria.Client.Configurator.Common.ConfigurationState;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia
{
    using System.Net;

    /// <summary>
    /// Holds per-card state across calls, and the preparation flags are never reset, so a second
    /// PrepareConfiguration call runs on top of the first call's results.
    /// </summary>
    internal class CardConfiguratorCore
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("CardConfigurator");

        private readonly Communicator _communicator;

        /// <summary>
        /// Used only for the firmware version check; the other two endpoints carry the
        /// configuration reads and writes.
        /// </summary>
        private IPEndPoint _sysConfigTcpEndPoint;

        private IPEndPoint _cardConfigurationEndPoint;

        private IPEndPoint _fieldbusConfigurationEndPoint;

        /// <summary>
        /// Configuration the card held before any write, read during preparation; it is the
        /// comparison base for the dry run and the real write, and the value RollbackCard writes
        /// back.
        /// </summary>
        private Lantaria.Configuration.Belrevia.Telvodex2DeviceConfiguration _oldTelvodex2DeviceConfiguration;

        /// <summary>
        /// Built from Configuration during preparation and written by ConfigureCard; RollbackCard
        /// overwrites it with whatever the card holds at rollback time.
        /// </summary>
        private Lantaria.Configuration.Belrevia.Telvodex2DeviceConfiguration _newTelvodex2DeviceConfiguration;

        /// <summary>
        /// Set at the very start of PrepareConfiguration, even if that call then fails, so
        /// ConfigureCard only learns that preparation was attempted.
        /// </summary>
        private bool _configurationPrepared;

        /// <summary>
        /// Set only when preparation threw; an unreachable card or incompatible firmware returns
        /// without setting it, and ConfigureCard then relies on CardAlreadyConfigured still being
        /// null.
        /// </summary>
        private bool _cardPreparationFailed;

        public ConfigurationState ConfigurationState { get; private set; }

        public string ConfigurationStateAdditionalInfo { get; private set; }

        /// <summary>
        /// Set only for XnpException failures; other failures carry their text in
        /// ConfigurationStateAdditionalInfo instead.
        /// </summary>
        public Exception ConfigurationStateException { get; private set; }

        /// <summary>
        /// Null until the dry run in PrepareConfiguration returns, so null after preparation means
        /// the card was unreachable, incompatible or failed before the dry run.
        /// </summary>
        public bool? CardAlreadyConfigured { get; private set; }

        public Lantaria.Configuration.Belrevia.Telvodex2Card Configuration { get; }

        public CardConfiguratorCore(Lantaria.Configuration.Belrevia.Telvodex2Card configuration, Communicator communicator)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _communicator = communicator ?? throw new ArgumentNullException(nameof(communicator));
            // Stays Unknown after a successful preparation in which the dry run reports pending
            // changes.
            ConfigurationState = ConfigurationState.Unknown;
        }

        /// <summary>
        /// Changes only the state and info text; the card is not contacted and all other fields
        /// keep their values.
        /// </summary>
        public void FlagActivationCancelled()
        {
            ConfigurationState = ConfigurationState.ActivationCancelled;
            ConfigurationStateAdditionalInfo = Properties.Resources.ActivationCancelledMessage;
        }

        public void ConfigureCard()
        {
            if (!_configurationPrepared)
            {
                throw new InvalidOperationException($"Call {nameof(PrepareConfiguration)} first!");
            }

            // Leaves the failure, unreachable or version state and info text from preparation
            // untouched, so the operator sees the original cause.
            if (_cardPreparationFailed || CardAlreadyConfigured == null)
            {
                return;
            }

            try
            {
                // Same arguments as the dry run in PrepareConfiguration except the fourth one,
                // which is false here, so this call writes to the card.
                _communicator.SetConfiguration(
                    _cardConfigurationEndPoint,
                    _fieldbusConfigurationEndPoint,
                    _newTelvodex2DeviceConfiguration,
                    false,
                    Configuration.AllowDirectConnectionToManagedCards,
                    out var cardConfigurationChanged,
                    _oldTelvodex2DeviceConfiguration);

                CardAlreadyConfigured = !cardConfigurationChanged;

                ConfigurationState = cardConfigurationChanged ? ConfigurationState.AlreadyConfigured : ConfigurationState.Configured;
            }
            catch (ArgumentException ex)
            {
                // The exception message becomes the info text shown to the operator.
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                ConfigurationStateAdditionalInfo = ex.Message;
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}' failed. {ResultString}", Configuration.SerialNumber, ex.Message);
            }
            catch (XnpException ex)
            {
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                ConfigurationStateException = ex;
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}' failed. {ResultString}",
                    Configuration.SerialNumber, ex.ErrorCode.ToLocalizedString());
            }
            catch (ProtocolException ex)
            {
                // CmdTooBig gets its own message; any other status is formatted by
                // GetGenericSetFileFailureMessage.
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}' failed. {ResultString}",
                    Configuration.SerialNumber, ex.Status.ToLocalizedString());
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                ConfigurationStateAdditionalInfo =
                    ex.Status == CommandStatus.CmdTooBig
                        ? Properties.Resources.CardConfiguratorCore_CmdTooBigSetFileFailure
                        : GetGenericSetFileFailureMessage(ex);
            }
            catch (Exception)
            {
                // Unexpected exceptions set only the state; info text and exception keep whatever
                // earlier steps left, and the log entry carries no exception object.
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                _logger.Error("Set configuration for Device {SerialNumber} failed, no details available.", Configuration.SerialNumber);
            }
        }

        /// <summary>
        /// Writes the configuration saved during preparation back to the card; if either
        /// configuration endpoint is null it does nothing and leaves the state unchanged. It does
        /// not check _configurationPrepared.
        /// </summary>
        public void RollbackCard()
        {
            try
            {
                if (_cardConfigurationEndPoint != null && _fieldbusConfigurationEndPoint != null)
                {
                    // Reads what the card holds now, so the write-back compares against the card's
                    // current content rather than the target configuration.
                    _newTelvodex2DeviceConfiguration = _communicator.GetConfiguration(_cardConfigurationEndPoint, _fieldbusConfigurationEndPoint);
                    _communicator.SetConfiguration(
                        _cardConfigurationEndPoint,
                        _fieldbusConfigurationEndPoint,
                        _oldTelvodex2DeviceConfiguration,
                        false,
                        Configuration.AllowDirectConnectionToManagedCards,
                        out _,
                        _newTelvodex2DeviceConfiguration);
                }
            }
            catch (ArgumentException ex)
            {
                // Failure handling matches ConfigureCard, but every branch reports RollbackFailed.
                ConfigurationState = ConfigurationState.RollbackFailed;
                ConfigurationStateAdditionalInfo = ex.Message;
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}', rollback failed. {ResultString}", Configuration.SerialNumber, ex.Message);
            }
            catch (XnpException ex)
            {
                ConfigurationState = ConfigurationState.RollbackFailed;
                ConfigurationStateException = ex;
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}', rollback failed. {ResultString}",
                    Configuration.SerialNumber, ex.ErrorCode.ToLocalizedString());
            }
            catch (ProtocolException ex)
            {
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}', rollback failed. {ResultString}",
                    Configuration.SerialNumber, ex.Status.ToLocalizedString());
                ConfigurationState = ConfigurationState.RollbackFailed;
                ConfigurationStateAdditionalInfo =
                    ex.Status == CommandStatus.CmdTooBig
                        ? Properties.Resources.CardConfiguratorCore_CmdTooBigSetFileFailure
                        : GetGenericSetFileFailureMessage(ex);
            }
            catch (Exception)
            {
                ConfigurationState = ConfigurationState.RollbackFailed;
                _logger.Error("Set configuration for Device '{SerialNumber}', rollback failed, no details available.", Configuration.SerialNumber);
            }
        }

        /// <summary>
        /// Order matters: endpoints must be resolved before the version check and the reads, and
        /// the old configuration must be read before the dry run that compares against it.
        /// </summary>
        public void PrepareConfiguration()
        {
            // Set before the try block so ConfigureCard can run even when preparation ends early
            // or throws; it then returns without writing.
            _configurationPrepared = true;

            try
            {
                var configurationEndPointsFound = TryGetConnectionEndPoints();

                if (!configurationEndPointsFound)
                {
                    // With no endpoints the card cannot be contacted; _cardPreparationFailed stays
                    // false and CardAlreadyConfigured stays null.
                    ConfigurationState = ConfigurationState.Unreachable;
                    return;
                }

                if (!IsVersionCompatible())
                {
                    // IsVersionCompatible has already set the state and info text.
                    return;
                }

                _newTelvodex2DeviceConfiguration = Telvodex2DeviceConfiguration.WriteForDevice(Configuration);

                // Read before the dry run so the dry run and later writes compare against it and
                // RollbackCard has something to restore.
                _oldTelvodex2DeviceConfiguration = _communicator.GetConfiguration(_cardConfigurationEndPoint, _fieldbusConfigurationEndPoint);

                // The fourth argument is true here, and the log texts below call this step a dry
                // run; it reports through alreadyConfigured whether the card already matches.
                _communicator.SetConfiguration(
                    _cardConfigurationEndPoint,
                    _fieldbusConfigurationEndPoint,
                    _newTelvodex2DeviceConfiguration,
                    true,
                    Configuration.AllowDirectConnectionToManagedCards,
                    out var alreadyConfigured,
                    _oldTelvodex2DeviceConfiguration);

                CardAlreadyConfigured = alreadyConfigured;

                // When changes are pending the state is left as it was, normally Unknown.
                if (alreadyConfigured)
                {
                    ConfigurationState = ConfigurationState.AlreadyConfigured;
                }
            }
            catch (ArgumentException ex)
            {
                // An unknown ConnectionMode throws ArgumentOutOfRangeException in
                // TryGetConnectionEndPoints, which lands here as an ArgumentException and becomes
                // ConfigurationFailed with its message.
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                ConfigurationStateAdditionalInfo = ex.Message;
                _cardPreparationFailed = true;
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}' (dry run) failed. {ResultString}", Configuration.SerialNumber, ex.Message);
            }
            catch (XnpException ex)
            {
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                ConfigurationStateException = ex;
                _cardPreparationFailed = true;
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}' (dry run) failed. {ResultString}",
                    Configuration.SerialNumber, ex.ErrorCode.ToLocalizedString());
            }
            catch (ProtocolException ex)
            {
                _logger.Error(ex, "Set configuration for Device '{SerialNumber}' failed. {ResultString}",
                    Configuration.SerialNumber, ex.Status.ToLocalizedString());
                _cardPreparationFailed = true;
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                ConfigurationStateAdditionalInfo =
                    ex.Status == CommandStatus.CmdTooBig
                        ? Properties.Resources.CardConfiguratorCore_CmdTooBigSetFileFailure
                        : GetGenericSetFileFailureMessage(ex);
            }
            catch (Exception)
            {
                // Also catches the NotSupportedException that IsVersionCompatible throws for an
                // unrecognised compatibility result.
                _cardPreparationFailed = true;
                ConfigurationState = ConfigurationState.ConfigurationFailed;
                _logger.Error("Set configuration for Device {SerialNumber} failed, no details available.", Configuration.SerialNumber);
            }
        }

        /// <summary>
        /// With a non-empty message both status and message fill the generic format; with a null or
        /// empty message the no-message format receives only the localized status.
        /// </summary>
        private string GetGenericSetFileFailureMessage(ProtocolException ex)
        {
            if (!string.IsNullOrEmpty(ex.Message))
            {
                return string.Format(Properties.Resources.CardConfiguratorCore_GenericSetFileFailure, ex.Status.ToLocalizedString(), ex.Message);
            }

            return string.Format(Properties.Resources.CardConfiguratorCore_GenericSetFileFailureNoMessage, ex.Status.ToLocalizedString());
        }

        /// <summary>
        /// Fills the three endpoint fields through out parameters; every call in this class passes
        /// the default token, so the lookup cannot be cancelled from here.
        /// </summary>
        private bool TryGetConnectionEndPoints(CancellationToken cancellationToken = default)
        {
            switch (Configuration.ConnectionMode)
            {
                case ConnectionMode.HostNameOrIpAddress:
                    // Uses the configured host name or address directly.
                    return _communicator.TryGetConnectionEndPoints(
                        Configuration.HostNameOrAddress,
                        out _sysConfigTcpEndPoint,
                        out _cardConfigurationEndPoint,
                        out _fieldbusConfigurationEndPoint,
                        cancellationToken);
                case ConnectionMode.Serial:
                    // Looks the card up by its serial number instead.
                    return _communicator.TryResolveConnectionEndPoints(
                        Configuration.SerialNumber,
                        out _sysConfigTcpEndPoint,
                        out _cardConfigurationEndPoint,
                        out _fieldbusConfigurationEndPoint,
                        cancellationToken);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns false after recording the reason when the firmware is too recent or too old; the
        /// check is queried through the system configuration endpoint.
        /// </summary>
        private bool IsVersionCompatible()
        {
            _logger.Information("Checking version compatibility for Device '{SerialNumber}'", Configuration.SerialNumber);

            var compatibilityResult = _communicator.IsVersionCompatible(_sysConfigTcpEndPoint);

            _logger.Information("Checking version for Device '{SerialNumber}' done", Configuration.SerialNumber);

            switch (compatibilityResult)
            {
                case CompatibilityResult.TooRecent:
                    ConfigurationState = ConfigurationState.DeviceNotCompatible;
                    ConfigurationStateAdditionalInfo = Properties.Resources.CardConfiguratorCore_FirmwareTooRecent;
                    _logger.Warning("Checked version compatibility for Device '{SerialNumber}', error, firmware too recent", Configuration.SerialNumber);
                    return false;
                case CompatibilityResult.TooOld:
                    ConfigurationState = ConfigurationState.DeviceNotCompatible;
                    ConfigurationStateAdditionalInfo = Properties.Resources.CardConfiguratorCore_FirmwareTooOld;
                    _logger.Warning("Checked version compatibility for Device '{SerialNumber}', error, firmware too old", Configuration.SerialNumber);
                    return false;
                case CompatibilityResult.Compatible:
                    return true;
                default:
                    // Any other result aborts preparation through its catch-all handler as
                    // ConfigurationFailed.
                    throw new NotSupportedException();
            }
        }
    }
}
