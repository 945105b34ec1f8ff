using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for managing active and current configurations.
/// The active configuration is the configuration that is actively being used for current operations.
/// It contains the configuration settings and parameters that are currently in effect.
/// The active configuration version is the version number of the active configuration.
/// The current configuration version is the version number of the configuration that is being worked on.
/// </summary>
public interface IConfigurationManager : IManager
{
    #region Events

    /// <summary>
    /// Occurs before the active configuration is changed.
    /// </summary>
    event EventHandler<ConfigurationChangedArgs> ActiveConfigurationChanging;

    /// <summary>
    /// Occurs after the active configuration has changed.
    /// </summary>
    event EventHandler<ConfigurationChangedArgs> ActiveConfigurationChanged;

    /// <summary>
    /// Occurs after the current configuration has changed.
    /// </summary>
    event EventHandler<ConfigurationChangedArgs> CurrentConfigurationChanged;

    /// <summary>
    /// Raised on the <see cref="ComponentIdentifier.ConfigurationManager"/> when one (or several) gateway
    /// active configuration(s) is about to change
    /// </summary>
    event EventHandler<ConfigurationChangedArgs> GatewayActiveConfigurationChanging;

    /// <summary>
    /// Raised on the <see cref="ComponentIdentifier.ConfigurationManager"/> when one (or several) gateway
    /// active configuration(s) has changed
    /// </summary>
    event EventHandler<ConfigurationChangedArgs> GatewayActiveConfigurationChanged;

    /// <summary>
    /// Raised when a gateway configuration is about to be added or removed
    /// </summary>
    event EventHandler<GatewayConfigurationAddedOrRemovedEventArgs> GatewayConfigurationAddingOrRemoving;

    /// <summary>
    /// Raised when a gateway configuration is added or removed
    /// </summary>
    event EventHandler<GatewayConfigurationAddedOrRemovedEventArgs> GatewayConfigurationAddedOrRemoved;

    #endregion

    #region Properties

    /// <summary>
    /// The active configuration.
    /// </summary>
    LantariaConfiguration ActiveConfiguration { get; }

    /// <summary>
    /// The <see cref="LantariaConfigurationVersionInfo"/> for the active configuration.
    /// </summary>
    LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo { get; }

    /// <summary>
    /// The current configuration.
    /// </summary>
    LantariaConfiguration CurrentConfiguration { get; }

    /// <summary>
    /// The <see cref="LantariaConfigurationVersionInfo"/> for the current configuration.
    /// </summary>
    LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Saves the current configuration.
    /// </summary>
    /// <param name="operationId">
    /// The operation ID.
    /// </param>
    /// <param name="currentConfiguration">
    /// The configuration to save as current configuration.
    /// </param>
    /// <param name="clientIdentifier">
    /// The identifier of the client that made the change.
    /// </param>
    void SaveCurrentConfiguration(Guid operationId, LantariaConfiguration currentConfiguration, Guid clientIdentifier);

    /// <summary>
    /// Activates the current configuration as the active configuration.
    /// </summary>
    /// <param name="operationId">
    /// The operation ID.
    /// </param>
    /// <param name="clientIdentifier">
    /// The identifier of the client that made the change.
    /// </param>
    void ActivateCurrentConfiguration(Guid operationId, Guid clientIdentifier);

    /// <summary>
    /// Gets the configuration for a specific revision.
    /// </summary>
    /// <param name="revision">
    /// The revision of the requested configuration
    /// </param>
    /// <returns>
    /// A LANTARIA configuration.
    /// </returns>
    public LantariaConfiguration GetConfiguration(int revision);

    /// <summary>
    /// Gets and locks configuration ids (thus preventing new configuration write)
    /// </summary>
    /// <param name="count">The count.</param>
    ///<param name="client"> Used to lock the ids and unlock from a non prime method (this method or <see
    ///cref="UnlockUnusedConfigurationIds"/>)
    /// </param>
    /// <returns>
    /// Unused configuration Ids
    /// </returns>
    Guid[] GetAndLockUnusedConfigurationIds(int count, object client);

    /// <summary>
    /// Unlocks unused configuration ids (allowing new configuration write). Throws an exception if the object does
    /// not match the unlocking object
    /// </summary>
    /// <param name="client">
    /// Object used to lock when calling the prime method (<see cref="GetAndLockUnusedConfigurationIds"/>)
    /// </param>
    void UnlockUnusedConfigurationIds(object client);

    /// <summary>
    /// Determines whether the configuration is locked by the specified client identifier.
    /// </summary>
    /// <param name="clientIdentifier">
    /// The client identifier.
    /// </param>
    /// <returns>
    /// True if the configuration is locked by the specified client; otherwise, false.
    /// </returns>
    bool IsLockAcquired(Guid clientIdentifier);

    /// <summary>
    /// Attempts to acquire a write lock on the configuration.
    /// </summary>
    /// <param name="clientIdentifier">
    /// The client identifier.
    /// </param>
    /// <returns>
    /// True if the write lock is acquired; otherwise, false.
    /// </returns>
    bool AcquireWriteLock(Guid clientIdentifier);

    /// <summary>
    /// Releases the write lock on the configuration.
    /// </summary>
    /// <param name="clientIdentifier">
    /// The client identifier.
    /// </param>
    /// <returns>
    /// True if the write lock is released; otherwise, false.
    /// </returns>
    bool ReleaseWriteLock(Guid clientIdentifier);

    /// <summary>
    /// Gets all the available configurations history versions
    /// </summary>
    /// <returns>
    /// A collection containing all the configurations that exist in the database
    /// </returns>
    ConfigurationInformation[] GetConfigurationsHistory();

    /// <summary>
    /// Sets the active configuration as current configuration.
    /// </summary>
    /// <param name="operationId">
    /// The operation ID.
    /// </param>
    /// <param name="clientIdentifier">
    /// The identifier of the client that made the change.
    /// </param>
    void RevertToActiveConfiguration(Guid operationId, Guid clientIdentifier);

    /// <summary>
    /// Batch import gateway active configurations. The configurations having a <see cref="IMeasurementChainIdItem" />
    /// id already existing will be ignored.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier to import.
    /// </param>
    /// <param name="configurations">
    /// The configurations to import..
    /// </param>
    /// <returns>
    /// true if configurations has been imported
    /// false otherwise
    /// </returns>
    bool ImportGatewayConfigurations(LantariaConfigurationIdentifier configurationIdentifier, IEnumerable<LantariaConfiguration> configurations);

    /// <summary>
    /// Tries to get the last revision of the gateway active configuration.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="configuration">
    /// When this method execution returns, the configuration of the specified key, if the key is found;
    /// otherwise, null. This parameter is passed uninitialized.
    /// </param>
    /// <returns>
    /// true if the configuration is found; otherwise, false.
    /// </returns>
    bool TryGetActiveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration);

    /// <summary>
    /// Tries to get the gateway active configuration.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="revision">The revision.</param>
    /// <param name="configuration">
    /// When this method execution returns, the configuration of the specified key, if the key is found;
    /// otherwise, null. This parameter is passed uninitialized.
    /// </param>
    /// <returns>
    /// true if the configuration is found; otherwise, false.
    /// </returns>
    bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration);

    /// <summary>
    /// Gets all the gateway active configurations.
    /// </summary>
    /// <returns>
    /// Returns an enumeration of LantariaConfigurationContainer.
    /// </returns>
    IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations();

    /// <summary>
    /// Gets the gateway active configurations corresponding to the specified ids.
    /// </summary>
    /// <param name="configurationIdentifiers">
    /// The configuration identifiers.
    /// </param>
    /// <returns>
    /// Returns an enumeration of LantariaConfigurationContainer.
    /// </returns>
    IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers);

    /// <summary>
    /// Tries to remove the gateway configuration.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="revision">
    /// The revision.
    /// </param>
    /// <returns>
    /// true if the specified configuration is removed; false if the configuration is not found.
    /// </returns>
    bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision);

    /// <summary>
    /// Try the get the data entity having the given id from the active configuration or from the gateway active
    /// configurations.
    /// </summary>
    /// <param name="dataEntityId">
    /// The ID of the data entity.
    /// </param>
    /// <param name="dataEntity">
    /// When this method execution returns, the data entity of the specified key, if the key is found; otherwise, null.
    /// This parameter is passed uninitialized.
    /// </param>
    /// <returns>
    /// true if the data entity is found; otherwise, false.
    /// </returns>
    bool TryGetDataEntityFromActiveConfigurationOrGatewayActiveConfigurations(Guid dataEntityId, out IDataEntity dataEntity);

    #endregion
}
