/*
 * Connects to a remote server through a ServerDataInterface and gives read, save, activate, revert
 * and history access to its Active and Current configurations. Connect runs from the constructor.
 * It takes the configuration, analysis parameter and access rights providers from the data
 * interface and subscribes to their change events and to connection state changes, which are
 * forwarded as base class notifications. Close clears the cached providers, and the private
 * provider properties then reconnect lazily, so calls after Close connect again instead of meeting
 * null fields. Every write takes the server write lock first, releases it in a finally block, and
 * throws InvalidOperationException when the lock cannot be acquired.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public class ServerConfigurationSource : ConfigurationSource
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerConfigurationSource));

        /// <summary>
        /// Required and never replaced; Connect and Close act on it directly.
        /// </summary>
        private readonly ServerDataInterface _serverDataInterface;
        /// <summary>
        /// Like the next two fields, filled by Connect and set to null by Close; the properties
        /// below treat null as the signal to reconnect.
        /// </summary>
        private IConfigurationProvider _configurationProvider;
        private IAnalysisParametersProvider _analysisParametersProvider;
        private IAccessRightsProvider _accessRightsProvider;
        /// <summary>
        /// Cached after the first successful read; it stays null after a failure, so the next
        /// access tries again.
        /// </summary>
        private string _rightsPrefix;

        private IConfigurationProvider ConfigurationProvider
        {
            get
            {
                // A null field means Close has run, and Connect refills all three providers at
                // once.
                if (_configurationProvider == null)
                {
                    Connect();
                }
                return _configurationProvider;
            }
        }

        private IAnalysisParametersProvider AnalysisParameterProvider
        {
            get
            {
                if (_analysisParametersProvider == null)
                {
                    Connect();
                }
                return _analysisParametersProvider;
            }
        }

        private IAccessRightsProvider AccessRightProvider
        {
            get
            {
                //We assume the access rights provider does not become null when the analysis parameters provider is not null.
                if (_analysisParametersProvider == null)
                {
                    Connect();
                }
                return _accessRightsProvider;
            }
        }

        public override SourceType SourceType
        {
            get { return SourceType.Server; }
        }

        public override string Name
        {
            get { return _serverDataInterface == null ? string.Empty : _serverDataInterface.InstanceName; }
        }

        public override bool CanActivate
        {
            get { return true; }
        }

        public string RightsPrefix
        {
            get
            {
                if (_rightsPrefix == null)
                {
                    try
                    {
                        // Reading AccessRightProvider can itself call Connect, so a connection
                        // ApplicationException is also caught and logged here.
                        _rightsPrefix = AccessRightProvider.GetRightsPrefix();
                    }
                    catch(Exception ex)
                    {
                        _logger.Error(ex, "Cannot get rights prefix");
                        _rightsPrefix = null;
                    }
                }
                return _rightsPrefix;
            }
        }

        public override bool SupportAnalysisParameters
        {
            get
            {
                return true;
            }
        }

        public override bool ProvidesConfigurationHistory
        {
            get
            {
                return true;
            }
        }

        public override TimeZoneInfo TimeZoneInfo
        {
            // The cast reads the TimeZoneInfo member that the data interface exposes through
            // IDataInterface.
            get => ((IDataInterface)_serverDataInterface)?.TimeZoneInfo;
        }

        public ServerConfigurationSource(ServerDataInterface serverDataInterface)
        {
            // Null is rejected up front because every other member dereferences the data
            // interface.
            _serverDataInterface = serverDataInterface ?? throw new ArgumentNullException(nameof(serverDataInterface));
            // Connecting eagerly means a server error surfaces in the constructor as an
            // ApplicationException.
            Connect();
        }

        public override IConfigurationRootNode Open(ConfigurationStatus status)
        {
            switch(status)
            {
                case ConfigurationStatus.Active:
                    // Unlike the file sources, Active and Current differ here: Current is what
                    // SaveCurrentConfiguration writes and ActivateCurrent activates.
                    return ConfigurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _, out IConfigurationSourceMetadata _);

                case ConfigurationStatus.Current:
                    return ConfigurationProvider.GetCurrentConfiguration(out IEnumerable<ResultInfo> _);

                default:
                    throw new NotSupportedException();
            }
        }

        public override LantariaConfigurationVersionInfo GetVersionInfo(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Active:
                    // Version info comes from provider properties without loading the
                    // configuration itself.
                    return ConfigurationProvider.ActiveConfigurationVersionInfo;

                case ConfigurationStatus.Current:
                    return ConfigurationProvider.CurrentConfigurationVersionInfo;

                default:
                    throw new NotSupportedException();
            }
        }

        public override void Close()
        {
            // Errors during teardown are logged and swallowed, so Close does not throw.
            try
            {
                if (_configurationProvider != null)
                {
                    _configurationProvider.CurrentConfigurationChanged -= OnCurrentConfigurationChanged;
                    // Setting the field to null makes the lazy properties call Connect on their
                    // next use.
                    _configurationProvider = null;
                }
                if (_analysisParametersProvider != null)
                {
                    _analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
                    _analysisParametersProvider = null;
                }
                _accessRightsProvider = null;                

                if(_serverDataInterface != null)
                {
                    _serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
                    // The data interface instance itself is kept, so this source can connect again
                    // later.
                    _serverDataInterface.Disconnect();
                }
            }
            catch(Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Only LantariaConfiguration instances can be saved to the server; other root nodes are
        /// rejected.
        /// </summary>
        public override void Save(IConfigurationRootNode config)
        {
            if (config is LantariaConfiguration lantariaConfig)
            {
                // The lock is acquired and released through the ConfigurationProvider property,
                // which connects first if needed.
                if (ConfigurationProvider.AcquireWriteLock())
                {
                    try
                    {
                        ConfigurationProvider.SaveCurrentConfiguration(lantariaConfig, true);
                    }
                    finally
                    {
                        // Releasing in finally keeps the server lock from staying held when the
                        // save throws.
                        ConfigurationProvider.ReleaseWriteLock();
                    }
                }
                else
                {
                    // A refused lock means nothing was written; the message comes from the
                    // ServerConnection localization resources.
                    throw new InvalidOperationException(ServerConnection.CannotAcquireWriteLock);
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public override void ActivateCurrent()
        {
            // Follows the same acquire, act and release pattern as Save, so activation never runs
            // without the write lock.
            if (ConfigurationProvider.AcquireWriteLock())
            {
                try
                {
                    ConfigurationProvider.ActivateCurrentConfiguration();
                }
                finally
                {
                    ConfigurationProvider.ReleaseWriteLock();
                }
            }
            else
            {
                throw new InvalidOperationException(ServerConnection.CannotAcquireWriteLock);
            }
        }

        public override bool IsValidLogin(string userName, string password, out LantariaPrincipal principal)
        {
            // The provider returns the principal together with a prefix; only the principal is
            // passed out, and the prefix from the tuple is dropped.
            bool result = AccessRightProvider.ValidateAccess(userName, password, out (LantariaPrincipal principal, string prefix) prefixPrincipal);
            principal = prefixPrincipal.principal;
            return result;
        }

        public override LantariaPrincipal LogOut()
        {
            return AccessRightProvider.LogOut();
        }

        public override IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
        {
            // The identifiers are passed on as given, without being copied.
            return AnalysisParameterProvider.GetAnalysisParameters(identifiers);
        }

        public override IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            // The history is served by the server, which matches ProvidesConfigurationHistory
            // returning true.
            return ConfigurationProvider.GetConfigurationsHistory();
        }

        public override void RevertToActiveConfiguration()
        {
            // Reverting the current configuration also runs only while the write lock is held.
            if (ConfigurationProvider.AcquireWriteLock())
            {
                try
                {
                    ConfigurationProvider.RevertToActiveConfiguration();
                }
                finally
                {
                    ConfigurationProvider.ReleaseWriteLock();
                }
            }
            else
            {
                throw new InvalidOperationException(ServerConnection.CannotAcquireWriteLock);
            }
        }

        private void Connect()
        {
            try
            {
                // An existing connection is reused, and only a disconnected interface is connected
                // again.
                if (!_serverDataInterface.IsConnected)
                {
                    _serverDataInterface.Connect();
                }
            }
            catch (InvalidOperationException ex)
            {
                _logger.Error(ex, "Remote server connection error");
                // Only InvalidOperationException is logged and replaced by an ApplicationException
                // with a localized message; other exception types pass through.
                throw new ApplicationException(Resources.RemoteServerConnectionError);
            }

            // Subscriptions are made only after the connection succeeds, so a failed connect
            // leaves no handlers attached.
            _serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;

            _configurationProvider = _serverDataInterface.ConfigurationProvider;
            // Only changes to the Current configuration are observed; activation changes raise no
            // notification here.
            _configurationProvider.CurrentConfigurationChanged += OnCurrentConfigurationChanged;

            _analysisParametersProvider = _serverDataInterface.AnalysisParametersProvider;
            _analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;

            // The access rights provider is only cached, and no event is attached to it.
            _accessRightsProvider = _serverDataInterface.AccessRightsProvider;
        }

        private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender, EventArgs<ConnectedObjectConnectionState> args)
        {
            // A deliberate disconnect and a broken connection are both reported as a lost
            // connection; any other state is ignored.
            switch (args.Data)
            {
                case ConnectedObjectConnectionState.Disconnected:
                case ConnectedObjectConnectionState.ConnectionBroken:
                    NotifyConnectionLost();
                    break;

                case ConnectedObjectConnectionState.Connected:
                    NotifyConnectionRecovered();
                    break;

                default:
                    break;
            }
        }

        private void OnCurrentConfigurationChanged(IConfigurationProvider sender, EventArgs<LantariaConfigurationVersionInfo> args)
        {
            // The version info in the args is ignored; listeners only learn that Current changed
            // and must reload it themselves.
            NotifyConfigurationChanged(ConfigurationStatus.Current);
        }

        private void OnAnalysisParameterItemChanged(IAnalysisParametersProvider sender, EventArgs<AnalysisParameterItemChangedNotification> args)
        {
            // Passes server-side parameter changes on to the base class notification unchanged.
            NotifyAnalysisParameterItemChanged(args);
        }

    }


}
