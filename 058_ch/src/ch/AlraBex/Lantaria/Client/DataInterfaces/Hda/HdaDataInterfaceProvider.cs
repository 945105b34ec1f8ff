using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    /// <summary>
    /// Contains the common implementation of a provider returned by a <see cref="HdaDataInterface"/> instance.
    /// </summary>
    internal abstract class HdaDataInterfaceProvider : IProvider, IDisposable
    {
        #region Events
        /// <summary>
        /// Occures when the connection status of this provider changes.
        /// </summary>
        public event EventHandler<EventArgs<ConnectedObjectConnectionState>> ConnectionStatusChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the <see cref="HdaDataInterface"/> for which the current instance provides HDA specific functionality.
        /// </summary>
        protected HdaDataInterface HdaDataInterface { get; private set; }

        /// <summary>
        /// Gets the connection state of the current instance.
        /// </summary>
        public ConnectedObjectConnectionState ConnectionState
        {
            get
            {
                return HdaDataInterface.ConnectionState;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="HdaDataInterface"/> instance is connected.
        /// </summary>
        public Boolean IsConnected
        {
            get
            {
                return HdaDataInterface.IsConnected;
            }
        }

        /// <summary>
        /// Gets the type of the object that implements this IProvider interface.
        /// </summary>
        public Type ProviderType { get; private set; } = typeof(HdaDataInterfaceProvider);
        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the <see cref="HdaDataInterfaceProvider"/> type.
        /// </summary>
        /// <param name="hdaDataInterface">The owning data interface object.</param>
        protected HdaDataInterfaceProvider(HdaDataInterface hdaDataInterface)
        {
            if (hdaDataInterface == null)
            {
                throw new ArgumentNullException(Properties.Resources.HdaDataInterfacePropertyName);
            }

            HdaDataInterface = hdaDataInterface;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks whether the underlying connection is still working correctly.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the connection is still working correctly; otherwise <c>false</c>.
        /// </returns>
        public Boolean CheckConnection()
        {
            return HdaDataInterface.CheckConnection();
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        public virtual void Dispose()
        { }

        /// <summary>
        /// Notifies the listeners that the connection has been lost.
        /// </summary>
        protected void NotifyProviderConnectionLost()
        {
            var connectionStatusChangedHandler = ConnectionStatusChanged;

            if (connectionStatusChangedHandler != null)
            {
                connectionStatusChangedHandler(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Disconnected));
            }
        }

        /// <summary>
        /// Notifies the listeners that a lost connection has been recovered.
        /// </summary>
        protected void NotifyProviderConnectionRecovered()
        {
            var connectionStatusChangedHandler = ConnectionStatusChanged;

            if (connectionStatusChangedHandler != null)
            {
                connectionStatusChangedHandler(this, new EventArgs<ConnectedObjectConnectionState>(ConnectedObjectConnectionState.Connected));
            }
        }

        /// <summary>
        /// Executes the needed updates in reaction to a connection lost event in the underlying <see cref="HdaDataInterface"/>.
        /// </summary>
        /// <param name="sender">An <see cref="IDataInterface"/> instance containing the data interface that raised the event.</param>
        /// <param name="args">An <see cref="System.EventArgs"/> containing the event data.</param>
        protected virtual void OnDataInterfaceConnectionLost(IDataInterface sender, System.EventArgs args)
        {
            NotifyProviderConnectionLost();
        }

        /// <summary>
        /// Executes the needed updates in reaction to a connection recovered event in the underlying <see cref="HdaDataInterface"/>.
        /// </summary>
        /// <param name="sender">An <see cref="IDataInterface"/> instance containing the data interface that raised the event.</param>
        /// <param name="args">An <see cref="System.EventArgs"/> containing the event data.</param>
        protected virtual void OnDataInterfaceConnectionRecovered(IDataInterface sender, System.EventArgs args)
        {
            NotifyProviderConnectionRecovered();
        }

        /// <summary>
        /// Ensures that the underlying data interface is connected, otherwise throws an exception.
        /// </summary>
        protected void CheckIsConnected()
        {
            HdaDataInterface.CheckIsConnected();
        }
        #endregion
    }
}
