/*
 * Contract for getting, saving, activating and reverting the configurations of a data interface,
 * with events for changes to the current, active and gateway configurations, for loading and for
 * conflicts. A write lock can be acquired and released, and IsWritingSupported tells whether the
 * source accepts saves at all. Entity lookups are delegated to an IConfigurationEntityProvider
 * handed in through SetConfigurationEntityProvider.
 */
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration
{
    public interface IConfigurationProvider
    {
        event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> CurrentConfigurationChanged;

        event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo>> ActiveConfigurationChanged;

        event EventHandler<IConfigurationProvider, EventArgs<LantariaConfigurationVersionInfo, LantariaConfigurationIdentifier>> GatewayActiveConfigurationChanged;

        event EventHandler<IConfigurationProvider, EventArgs<IEnumerable<LantariaConfigurationIdentifier>, IEnumerable<LantariaConfigurationIdentifier>>> GatewayConfigurationsAddedOrRemoved;

        event EventHandler<IConfigurationProvider, EventArgs<LantariaConfiguration>> ConfigurationLoaded;

        event EventHandler<IDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;

        IEnumerable<IOperationInfo> GettingConfigurationOperations { get; }

        LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo { get; }

        LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo { get; }

        bool IsWritingSupported { get; }

        IDataInterface DataInterface { get; }

        void SetConfigurationEntityProvider(IConfigurationEntityProvider entityProvider);

        /// <summary>
        /// Returns the active configuration and, through out parameters, the result infos and
        /// metadata about its source; the token lets a caller cancel a long read.
        /// </summary>
        LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results, out IConfigurationSourceMetadata configurationSourceMetadata, CancellationToken cancellationToken = default);

        LantariaConfiguration GetCurrentConfiguration(out IEnumerable<ResultInfo> results);

        LantariaConfiguration GetConfiguration(int revision, out IEnumerable<ResultInfo> results);

        IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations();

        /// <summary>
        /// Overload that limits the result to the given configuration identifiers.
        /// </summary>
        IEnumerable<LantariaConfigurationContainer> GetActiveGatewayConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurations);

        /// <summary>
        /// The overwrite flag is passed to the implementation, which decides how an existing
        /// current configuration is handled.
        /// </summary>
        void SaveCurrentConfiguration(LantariaConfiguration currentConfiguration, bool overwrite);

        void ActivateCurrentConfiguration();

        bool AcquireWriteLock();

        bool ReleaseWriteLock();

        IEnumerable<ConfigurationInformation> GetConfigurationsHistory();

        void RevertToActiveConfiguration();

        void HandleConfigurationChanged();
    }
}
