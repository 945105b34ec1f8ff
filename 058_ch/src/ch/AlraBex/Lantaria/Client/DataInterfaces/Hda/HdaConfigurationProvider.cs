using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    /// <summary>
    /// Provides the <see cref="LantariaConfiguration"/> related objects of an MCS.
    /// </summary>
    internal sealed class HdaConfigurationProvider :
        HdaDataInterfaceProvider,
        ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider
    {
        public event EventHandler<IDataInterface, ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict.ConfigurationConflictEventArgs> ConfigurationConflict;

        #region Fields
        /// <summary>
        /// This field is null after a connection loss, so each reading member calls
        /// CheckIsConnected before using it.
        /// </summary>
        private IConfigurationReader m_configurationReader;
        private readonly OperationInfo m_loadConfigurationOperationInfo;
        #endregion

        #region ch.AlraBex.Lantaria.Client.DataInterface.Configuration.IConfigurationProvider Members
        /// <summary>
        /// Occurs when the current configuration has changed.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> CurrentConfigurationChanged;

        /// <summary>
        /// Occurs when the active configuration has changed.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> ActiveConfigurationChanged;

        /// <summary>
        /// Occurs when a new configuration becomes the active configuration on the gateway.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo, LantariaConfigurationIdentifier>>
            GatewayActiveConfigurationChanged;

        /// <summary>
        /// Occurs when the gateway configurations have been added or removed from the gateway.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, EventArgs<IEnumerable<LantariaConfigurationIdentifier>, IEnumerable<LantariaConfigurationIdentifier>>>
            GatewayConfigurationsAddedOrRemoved;

        /// <summary>
        /// Occurs when a new configuration has been loaded.
        /// An instance of the new configuration is provided.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider, EventArgs<LantariaConfiguration>> ConfigurationLoaded;

        /// <summary>
        /// Gets a value indicating whether this provider supports the configuration saving and activation.
        /// </summary>
        /// <value>
        /// <c>true</c> if this provider supports the configuration saving and activation; otherwise, <c>false</c>.
        /// </value>
        public bool IsWritingSupported
        {
            get
            {
                // This is always false, which matches the write members below that throw.
                return false;
            }
        }

        /// <summary>
        /// Gets the version information of the active configuration.
        /// </summary>
        public LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo
        {
            get
            {
                CheckIsConnected();

                ConfigurationInformation activeConfigurationInformation;

                // When the repository has no active configuration, the None sentinel is returned
                // instead of null.
                if (!m_configurationReader.TryGetActiveConfigurationInformation(out activeConfigurationInformation))
                {
                    return LantariaConfigurationVersionInfo.None;
                }

                return new LantariaConfigurationVersionInfo(activeConfigurationInformation.Revision,
                                                       activeConfigurationInformation.LastModification);
            }
        }

        /// <summary>
        /// Gets the current configuration version information, if any; otherwise a special version information is returned.
        /// </summary>
        public LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo
        {
            get
            {
                CheckIsConnected();

                ConfigurationInformation currentConfigurationInformation;

                if (!m_configurationReader.TryGetCurrentConfigurationInformation(out currentConfigurationInformation))
                {
                    return LantariaConfigurationVersionInfo.None;
                }

                return new LantariaConfigurationVersionInfo(currentConfigurationInformation.Revision,
                                                       currentConfigurationInformation.LastModification);
            }
        }

        /// <summary>
        /// Gets the configuration operations related to <see cref="GetActiveConfiguration"/> and <see cref="GetCurrentConfiguration"/>.
        /// </summary>
        IEnumerable<ch.AlraBex.Lantaria.IOperationInfo> ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider.GettingConfigurationOperations
        {
            get
            {
                // A new array is built on each call, but it always holds the same shared operation
                // info instance.
                return new ch.AlraBex.Lantaria.IOperationInfo[] { m_loadConfigurationOperationInfo };
            }
        }

        /// <summary>
        /// Gets the data interface this provider belongs to.
        /// </summary>
        ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationProvider.DataInterface
        {
            get
            {
                return HdaDataInterface;
            }
        }
        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the <see cref="HdaConfigurationProvider"/> type.
        /// </summary>
        /// <param name="hdaDataInterface">
        /// An instance of type <see cref="HdaDataInterface"/> containing the configuration data for which to provide
        /// configuration management.
        /// </param>
        public HdaConfigurationProvider(HdaDataInterface hdaDataInterface)
            : base(hdaDataInterface)
        {
            // The operation info must exist before the recovery call below, because the object has
            // to be complete before any listeners are notified.
            m_loadConfigurationOperationInfo = new OperationInfo(ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Properties.Resources.LoadingConfigurationOperationInfoText, false);

            if (hdaDataInterface.IsConnected)
            {
                this.OnDataInterfaceConnectionRecovered(hdaDataInterface, EventArgs.Empty);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets the configuration entity provider responsible for handling the retrieval of entities.
        /// </summary>
        /// <param name="entityProvider">
        /// An <see cref="ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationEntityProvider"/> containing the object
        /// responsible for retrieving configuration entities.
        /// </param>
        public void SetConfigurationEntityProvider(ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationEntityProvider entityProvider)
        { }

        /// <summary>
        /// Gets the active configuration.
        /// </summary>
        /// <param name="results">
        /// An <see cref="IEnumerable&lt;ResultInfo&gt;"/> containing a collection of <see cref="ResultInfo"/> objects describing anomalies identified in the configuration.
        /// </param>
        public LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results, out ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.IConfigurationSourceMetadata configurationSourceMetadata, System.Threading.CancellationToken cancellationToken = default)
        {
            configurationSourceMetadata = null;
            // The status is set to Succeeded before the actual read, so an exception from the
            // reader leaves the status at Succeeded and not Failed.
            m_loadConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;

            try
            {
                CheckIsConnected();
            }
            catch
            {
                m_loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                throw;
            }

            // The anomaly results are always empty for this repository.
            results = new ResultInfo[0];
            m_loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Finished;

            return m_configurationReader.GetActiveConfiguration();
        }

        /// <summary>
        /// Gets the current configuration.
        /// </summary>
        /// <param name="results">
        /// An <see cref="IEnumerable&lt;ResultInfo&gt;"/> containing a collection of <see cref="ResultInfo"/> objects describing anomalies identified in the configuration.
        /// </param>
        public LantariaConfiguration GetCurrentConfiguration(out IEnumerable<ResultInfo> results)
        {
            m_loadConfigurationOperationInfo.CurrentStatus = OperationStatus.InProgress;

            try
            {
                CheckIsConnected();
            }
            catch
            {
                m_loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Error;
                throw;
            }

            results = new ResultInfo[0];
            m_loadConfigurationOperationInfo.CurrentStatus = OperationStatus.Finished;

            return m_configurationReader.GetCurrentConfiguration();
        }

        /// <summary>
        /// Gets the specific configuration.
        /// </summary>
        /// <param name="revision"></param>
        /// <param name="results">
        /// An <see cref="IEnumerable&lt;ResultInfo&gt;"/> containing a collection of <see cref="ResultInfo"/> objects describing anomalies identified in the configuration.
        /// </param>
        /// <returns></returns>
        public LantariaConfiguration GetConfiguration(Int32 revision, out IEnumerable<ResultInfo> results)
        {
            // Unlike the active and current getters, this method does not update the loading
            // operation status.
            CheckIsConnected();

            results = new ResultInfo[0];

            return m_configurationReader.GetConfiguration(revision);
        }

        /// <summary>
        /// Gets the MCS active configurations indentifiable with the input gateway configurations identifiers.
        /// </summary>
        /// <param name="configurationIdentifiers">
        /// An <see cref="IEnumerable&lt;ResultInfo&gt;"/> containing the configuration identifiers of the configurations whose active versions to return.
        /// </param>
        /// <returns>
        /// An <see cref="IEnumerable&lt;LantariaConfigurationContainer&gt;"/> containing the MCS configurations matching the <see cref="LantariaConfigurationIdentifier"/> objects,
        /// if not null, otherwise, the MCS active configurations matching all gateway configurations available on the MCS.
        /// </returns>
        public IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
        {
            CheckIsConnected();
            // A null identifier collection is passed through as it is; the documented meaning is
            // that all gateway configurations are returned.
            return m_configurationReader.GetGatewayActiveConfigurations(configurationIdentifiers);
        }

        /// <summary>
        /// Gets the MCS active configurations indentifiable with the gateway configurations available on the MCS.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerable&lt;LantariaConfigurationContainer&gt;"/> containing the MCS active configurations
        /// matching all gateway configurations available on the MCS.
        /// </returns>
        public IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations()
        {
            CheckIsConnected();
            return m_configurationReader.GetGatewayActiveConfigurations();
        }

        public void SaveCurrentConfiguration(LantariaConfiguration currentConfiguration, Boolean overwrite)
        {
            throw new NotSupportedException(Properties.Resources.NoConfigurationManagementWithHDA);
        }

        public void ActivateCurrentConfiguration()
        {
            throw new NotSupportedException(Properties.Resources.NoConfigurationManagementWithHDA);
        }

        public Boolean AcquireWriteLock()
        {
            throw new NotSupportedException(Properties.Resources.NoConfigurationManagementWithHDA);
        }

        public Boolean ReleaseWriteLock()
        {
            throw new NotSupportedException(Properties.Resources.NoConfigurationManagementWithHDA);
        }

        public IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            throw new NotSupportedException();
        }

        public void RevertToActiveConfiguration()
        {
            throw new NotSupportedException();
        }

        public void HandleConfigurationChanged()
        { }
        #endregion

        #region Protected Overrides
        protected override void OnDataInterfaceConnectionRecovered(
            ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender,
            System.EventArgs args)
        {
            // A new reader is obtained on every recovery, because the earlier one was dropped when
            // the connection was lost.
            m_configurationReader = HdaDataInterface.DataRepository.ConfigurationAccess.GetReader();

            base.OnDataInterfaceConnectionRecovered(sender, args);
        }

        protected override void OnDataInterfaceConnectionLost(
            ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface sender,
            System.EventArgs args)
        {
            m_configurationReader = null;

            base.OnDataInterfaceConnectionLost(sender, args);
        }

        #endregion
    }
}
