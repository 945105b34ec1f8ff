using System;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;

using ServerConnection = ch.AlraBex.Lantaria.Localization.Clients.Configurators.ServerConnection;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Configuration source allowing access configuration on a reachable sever.
    /// </summary>
    public class ServerDataInterfaceProjectConfigurationSource
        : DataInterfaceProjectConfigurationSource,
        IActivableProjectConfigurationSource,
        IProjectConfigurationSourceWithAuthentication
    {
        private string _accessToken;

        /// <summary>
        /// Gets information on the identity of currently active configuration.
        /// </summary>
        public LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo =>
            this.DataInterface.ConfigurationProvider.ActiveConfigurationVersionInfo;

        /// <summary>
        /// Gets information on the identity of current configuration version.
        /// </summary>
        public LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo =>
            this.DataInterface.ConfigurationProvider.CurrentConfigurationVersionInfo;

        /// <inheritdoc />
        public ServerDataInterfaceProjectConfigurationSource(IDataInterface dataInterface)
            : base(dataInterface)
        {
        }

        /// <inheritdoc />
        public bool CanActivate()
        {
            // Activation, revert and save all need a live connection; being connected does not
            // guarantee the write lock.
            return this.IsConnected;
        }

        /// <inheritdoc />
        public void Activate()
        {
            // Every write operation takes the server write lock and releases it in finally, even
            // when the operation throws; if the lock is held elsewhere, nothing is changed and an
            // exception is thrown.
            if (this.DataInterface.ConfigurationProvider.AcquireWriteLock())
            {
                try
                {
                    this.DataInterface.ConfigurationProvider.ActivateCurrentConfiguration();
                }
                finally
                {
                    this.DataInterface.ConfigurationProvider.ReleaseWriteLock();
                }
            }
            else
            {
                throw new InvalidOperationException(ServerConnection.CannotAcquireWriteLock);
            }
        }

        public bool CanRevertToActiveConfiguration()
        {
            return this.IsConnected;
        }


        public void RevertToActiveConfiguration()
        {
            if (this.DataInterface.ConfigurationProvider.AcquireWriteLock())
            {
                try
                {
                    this.DataInterface.ConfigurationProvider.RevertToActiveConfiguration();
                }
                finally
                {
                    this.DataInterface.ConfigurationProvider.ReleaseWriteLock();
                }
            }
            else
            {
                throw new InvalidOperationException(ServerConnection.CannotAcquireWriteLock);
            }
        }

        public override bool CanSave()
        {
            return this.IsConnected;
        }

        /// <summary>
        /// Determines whether the next attempt to access remote device should trigger a new access authentication
        /// (because access was lost).
        /// </summary>
        public bool NeedsValidateAccess => this._accessToken is null ||
                                           !DataInterface.AccessRightsProvider.IsAccessValid(this._accessToken);

        /// <summary>
        /// Validates user access.
        /// </summary>
        /// Throws an exception if access could not be validated (due to failure or communication problem).
        public bool ValidateAccess(string username, string password)
        {
            var result = this.DataInterface.AccessRightsProvider.ValidateAccess(username, password, out var lantariaPrincipalAndToken);
            // The token is stored even when validation returns false, so a failed attempt
            // overwrites any earlier token.
            _accessToken = lantariaPrincipalAndToken.Item2;
            return result;
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">
        ///   If the provided configuration is not of type <see cref="LantariaConfiguration"/>.
        /// </exception>
        public override void Save(IConfigurationRootNode configurationRootNode)
        {
            // The server only accepts the concrete configuration type; other root nodes are
            // rejected before the lock is requested.
            if (!(configurationRootNode is LantariaConfiguration configuration))
            {
                throw new NotSupportedException(ServerConnection.ConfigurationNotSupported);
            }

            if (this.DataInterface.ConfigurationProvider.AcquireWriteLock())
            {
                try
                {
                    // Passes true for the second argument of the provider save.
                    this.DataInterface.ConfigurationProvider.SaveCurrentConfiguration(configuration, true);
                }
                finally
                {
                    this.DataInterface.ConfigurationProvider.ReleaseWriteLock();
                }
            }
            else
            {
                throw new InvalidOperationException(ServerConnection.CannotAcquireWriteLock);
            }
        }

        /// <inheritdoc />
        protected override void HandleSourceConnected()
        {
            // A new connection invalidates any earlier token, forcing validation again.
            this._accessToken = null;
        }
    }
}
