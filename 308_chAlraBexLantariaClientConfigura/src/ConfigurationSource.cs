using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// An abstract base class for a <see cref="IConfigurationRootNode"/> source.
    /// </summary>
    public abstract class ConfigurationSource
    {
        #region Properties

        /// <summary>
        /// The configuration source type.
        /// </summary>
        public abstract SourceType SourceType
        {
            get;
        }

        /// <summary>
        /// The configuration source name to show in the UI.
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the configuration can be activated.
        /// </summary>
        public abstract bool CanActivate
        {
            get;
        }

        /// <summary>
        /// Indicates if this configuration source supports <see cref="AnalysisParameter"/>s.
        /// </summary>
        public abstract bool SupportAnalysisParameters
        {
            get;
        }

        /// <summary>
        /// Indicates if this configuration source provides access to the configuration history.
        /// </summary>
        public abstract bool ProvidesConfigurationHistory
        {
            get;
        }

        /// <summary>
        /// Get the timezone info of the monitoring system
        /// </summary>
        public abstract TimeZoneInfo TimeZoneInfo
        {
            get;
        }

        /// <summary>
        /// A collection of <see cref="AnalysisParameter"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">If not supported.</exception>
        public abstract IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers);

        #endregion

        #region Events

        /// <summary>
        /// Event which is raised when the configuration source has lost connections to its configuration or data.
        /// </summary>
        public event EventHandler<ConfigurationSource, EventArgs> ConnectionLost;

        /// <summary>
        /// Event which is raised when the configuration source has recovered connections to its configuration or data.
        /// </summary>
        public event EventHandler<ConfigurationSource, EventArgs> ConnectionRecovered;

        /// <summary>
        /// Event which is raised when the configuration source is raising a modification of the configuration.
        /// </summary>
        /// <remarks>This event can be raised by sources which support "online" modification of configuration
        /// (e.g.: device). The passed 'status' parameter limits modifications to a single state of the configuration.
        /// If all states are modified the value should be <see cref="ConfigurationStatus.All"/>
        /// </remarks>
        public event EventHandler<ConfigurationSource, EventArgs<ConfigurationStatus>> ConfigurationChanged;

        /// <summary>
        /// Event which is raised when the a change in a <see cref="IAnalysisParameterItem"/> is received.
        /// </summary>
        public event EventHandler<ConfigurationSource, EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

        #endregion

        /// <summary>
        /// Gets a value indicating the possibility to save the configuration through this source.
        /// </summary>
        public virtual bool CanSave
        {
            // True unless a subclass overrides it; the device source returns false.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Raises the <see cref="ConnectionLost"/> event.
        /// </summary>
        protected void NotifyConnectionLost()
        {
            // Raised synchronously on the caller's thread; with no subscribers nothing happens.
            ConnectionLost?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="ConnectionRecovered"/> event.
        /// </summary>
        protected void NotifyConnectionRecovered()
        {
            ConnectionRecovered?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="ConfigurationChanged"/> event.
        /// </summary>
        /// <param name="status">The <see cref="ConfigurationStatus"/> which has been changed.</param>
        protected void NotifyConfigurationChanged(ConfigurationStatus status)
        {
            // The status tells handlers which configuration state changed; All means every state.
            ConfigurationChanged?.Invoke(this, new EventArgs<ConfigurationStatus>(status));
        }

        /// <summary>
        /// Raises the <see cref="AnalysisParameterItemChanged"/> event.
        /// </summary>
        /// <param name="args">Object that describes the <see cref="IAnalysisParameterItem"/> which has been changed.</param>
        protected virtual void NotifyAnalysisParameterItemChanged(EventArgs<AnalysisParameterItemChangedNotification> args)
        {
            // Virtual so subclasses can change or filter how this event is raised.
            AnalysisParameterItemChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Opens the <see cref="IConfigurationRootNode"/> with the <paramref name="status"/>.
        /// </summary>
        public abstract IConfigurationRootNode Open(ConfigurationStatus status);

        /// <summary>
        /// Returns the version info with the <paramref name="status"/>.
        /// </summary>
        public abstract LantariaConfigurationVersionInfo GetVersionInfo(ConfigurationStatus status);

        /// <summary>
        /// Saves the <paramref name="config"/> <see cref="IConfigurationRootNode"/>.
        /// </summary>
        public abstract void Save(IConfigurationRootNode config);

        /// <summary>
        /// Activates the current configuration.
        /// </summary>
        /// <exception cref="NotSupportedException">If not supported.</exception>
        public abstract void ActivateCurrent();

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// Sends username and password to MS and returns true if valid
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="password">Password</param>
        /// <param name="principal">Returns the new Principal if true will be returned</param>
        /// <returns>if login with username and password is valid</returns>
        public abstract bool IsValidLogin(string userName, string password, out LantariaPrincipal principal);

        /// <summary>
        /// Logout from the source. E.g. stop timeout and set current principal to null.
        /// </summary>
        public abstract LantariaPrincipal LogOut();

        #region ConfigurationsHistory

        /// <summary>
        /// A collection of <see cref="ConfigurationInformation"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">If not supported.</exception>
        public abstract IEnumerable<ConfigurationInformation> GetConfigurationsHistory();

        /// <summary>
        /// Reverts to the active configuration.
        /// </summary>
        /// <exception cref="NotSupportedException">If not supported.</exception>
        /// <exception cref="ObjectDisposedException">If this instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">If there is no active configuration.</exception>
        /// <exception cref="ch.AlraBex.Lantaria.Xnp.XnpException">
        /// If the DAU could not accept any messages at the moment. Retry.
        /// If the device configuration could not be changed. If an DataAcquisitionUnit copiesd its configuration to the current configuration,
        /// its source name cannot be found. The message is displayed directly in the Configurator, and instructs the user what to do.
        /// </exception>
        public abstract void RevertToActiveConfiguration();

        #endregion
    }
}
