namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes
{
    using ch.AlraBex.Lantaria.Client.DataInterfaces;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
    using ch.AlraBex.Lantaria.Connectivity;
    using ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
    using ch.AlraBex.Lantaria.Settings;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Properties;
    using System.IO;

    /// <summary>
    /// Information about server instance.
    /// </summary>
    public class ServerNodeInformation : IDisposable
    {

        #region Fields

        /// <summary>
        /// Server data interface.
        /// </summary>
        private readonly IServerDataInterface _serverDataInterface;

        /// <summary>
        /// Dictionary of components that can be modified, and indicating if modifying is allowed or not.
        /// </summary>
        private readonly Dictionary<ComponentIdentifier, bool> _isComponentInModifyState =
            new Dictionary<ComponentIdentifier, bool>();

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerNodeInformation"/> class.
        /// </summary>
        /// <param name="serverDataInterface">The server data interface.</param>
        public ServerNodeInformation(IServerDataInterface serverDataInterface)
        {
            // The field must be assigned before Refresh runs, since Refresh reads it; the handler
            // is attached only after the first Refresh, so the first fill of the fields happens
            // here and not through the event.
            _serverDataInterface = serverDataInterface;
            Refresh();
            RegisterServerDataInterfaceEvents();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the data source (e.g. the name of the binding file).
        /// </summary>
        public string DataSource { get; private set; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        public string Version => _serverDataInterface.Version;

        /// <summary>
        /// Gets the full name of the data source.
        /// </summary>
        public string DataSourceFullName { get; private set; }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        public DateTime? StartTime { get; private set; }

        /// <summary>
        /// Gets the active configuration text.
        /// </summary>
        public string ActiveConfigurationText => GetActiveConfigurationText();

        /// <summary>
        /// Gets the components that are user activable.
        /// </summary>
        public IEnumerable<ComponentIdentifier> ActivableServerComponents => _isComponentInModifyState.Keys;

        /// <summary>
        /// Gets or sets the reference clock settings.
        /// </summary>
        public ReferenceClockSettings ReferenceClockSettings
        {
            // Returns null while disconnected instead of asking the provider, so callers must
            // handle a null settings object.
            get
            {
                //It has to be tested if the connection is established.
                return !_serverDataInterface.IsConnected ? null : _serverDataInterface.ServerManagementProvider?.GetReferenceClockSettings();
            }

            // Unlike the getter, the setter does not check the connection and goes straight to the
            // provider.
            set { _serverDataInterface.ServerManagementProvider.SetReferenceClockSettings(value); }
        }

        /// <summary>
        /// Gets or sets the TechnicalLogging settings.
        /// </summary>
        public TechnicalLogSettings TechnicalLogSettings
        {
            get
            {
                //It has to be tested if the connection is established.
                return !_serverDataInterface.IsConnected
                            ? null
                            : _serverDataInterface.ServerManagementProvider.GetTechnicalLogSettings();
            }

            set { _serverDataInterface.ServerManagementProvider.SetTechnicalLogSettings(value); }
        }

        /// <summary>
        /// Gets or sets the timezone information settings
        /// </summary>
        public TimeZoneInfoSettings CurrentTimeZoneInfoSettings
        {
            get
            {
                //It has to be tested if the connection is established.
                return !_serverDataInterface.IsConnected
                            ? null
                            : _serverDataInterface.ServerManagementProvider.GetCurrentTimeZoneInfoSettings();
            }

            set { _serverDataInterface.ServerManagementProvider.SetCurrentTimeZoneInfoSettings(value); }
        }

        #endregion

        /// <summary>
        /// Refreshes the server information.
        /// </summary>
        public void Refresh()
        {
            if (_serverDataInterface.IsConnected)
            {
                var serverManagementProvider = _serverDataInterface.ServerManagementProvider;

                var componentsToProcess = serverManagementProvider.GetLoadedComponents()
                    .Where(c => c.IsUserActivable);

                // The dictionary is rebuilt from scratch on every refresh, so components no longer
                // loaded or no longer user activable drop out of ActivableServerComponents.
                _isComponentInModifyState.Clear();

                foreach (var component in componentsToProcess)
                {
                    var isInModifyState = _serverDataInterface.ServerManagementProvider.CanModifyComponentState(component);
                    // Add throws on a duplicate key, so this relies on GetLoadedComponents
                    // returning each user-activable component once.
                    _isComponentInModifyState.Add(component, isInModifyState);
                }

                StartTime =
#pragma warning disable 612
                    serverManagementProvider.GetServerStartTime();
#pragma warning restore 612
                DataSourceFullName = serverManagementProvider.GetStartFileName();
                // DataSource keeps only the file name of the full start path, for example
                // "C:\\cfg\\plant.xml" becomes "plant.xml".
                DataSource = Path.GetFileName(DataSourceFullName);
            }
            else
            {
                // When disconnected, both names show the unknown status text and StartTime becomes
                // null, so the view never shows values left from an earlier connection.
                _isComponentInModifyState.Clear();
                DataSourceFullName = Resources.HostServicePane_StatusUnknown;
                DataSource = Resources.HostServicePane_StatusUnknown;
                StartTime = null;
            }
        }

        /// <summary>
        /// Indicates if we can modify the state of the given component.
        /// </summary>
        /// <param name="componentIdentifier">Component identifier.</param>
        /// <returns>
        /// <see langword="true"/> if we can modify the state of the given component, <see langword="false"/> otherwise.
        /// </returns>
        public bool CanModifyComponentState(ComponentIdentifier componentIdentifier)
        {
            // A component not in the dictionary, including any component while disconnected,
            // counts as not modifiable.
            return _isComponentInModifyState.TryGetValue(componentIdentifier, out bool isModifyValue) &&
                   isModifyValue;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            if (_serverDataInterface != null)
            {
                // Detaching the handler stops the data interface from keeping this object alive
                // and calling Refresh after disposal.
                UnregisterServerDataInterfaceEvents();
            }
        }

        /// <summary>
        /// Registers the data interface events.
        /// </summary>
        private void RegisterServerDataInterfaceEvents()
        {
            _serverDataInterface.ConnectionStateChanged += OnServerDataInterfaceConnectionStateChanged;
        }

        /// <summary>
        /// Unregisters the data interface events.
        /// </summary>
        private void UnregisterServerDataInterfaceEvents()
        {
            _serverDataInterface.ConnectionStateChanged -= OnServerDataInterfaceConnectionStateChanged;
        }

        /// <summary>
        /// Gets the active configuration text.
        /// </summary>
        /// <returns><see cref="string"/> respresenting the active configuration version.</returns>
        private string GetActiveConfigurationText()
        {
            if (_serverDataInterface.IsConnected)
            {
                var versionInfo = _serverDataInterface.ConfigurationProvider.ActiveConfigurationVersionInfo;
                // The None version info marks that no configuration is active; it is compared with
                // Equals, not by reference.
                if (!versionInfo.Equals(LantariaConfigurationVersionInfo.None))
                {
                    // The surrounding spaces are part of the displayed text; the modification time
                    // is converted to local time for display.
                    return $" {versionInfo.Revision} - {versionInfo.LastModification.ToLocalTime()} ";
                }

                return Resources.NoActiveConfiguration;
            }

            return Resources.HostServicePane_StatusUnknown;
        }

        /// <summary>
        /// Called when the server data interface connection changes.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The arguments. </param>
        private void OnServerDataInterfaceConnectionStateChanged(IDataInterface sender,
            EventArgs<ConnectedObjectConnectionState> args)
        {
            // Any connection state change, whether connecting or disconnecting, reloads all cached
            // values.
            Refresh();
        }
    }
}
