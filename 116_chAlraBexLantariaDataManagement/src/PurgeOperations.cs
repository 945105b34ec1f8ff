/*
 * Chooses how a purge job is executed and finds purgers through the registered plugins. When no
 * repository is passed, the access policy for the source repository decides between two workers:
 * one that asks a local server to purge, and one that works on the repository in this process.
 * Purger lookup and the list of purgeable repositories both depend on whether a plugin's purge
 * part supplies a purger factory.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Helper;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement;

public sealed class PurgeOperations : IPurgeOperations
{
    private readonly ILantariaDataManagementService _dataManagementService;
    private readonly IEnumerable<IDataManagementPlugin> _plugins;
    public string DataManagementOperationName => Properties.Resources.Purge_Name;

    internal PurgeOperations(ILantariaDataManagementService dataManagementService, IEnumerable<IDataManagementPlugin> plugins)
    {
        _plugins = plugins;
        _dataManagementService = dataManagementService;
    }

    public IDataManagementPurgeJobWorker CreateDataRepositoryPurgeBackgroundWorker(
        PurgeDataManagementJobOptions purgeOptions, IDataRepository repository = null)
    {
        if (purgeOptions == null)
        {
            throw new ArgumentNullException(nameof(purgeOptions));
        }

        // If this process cannot open the source for shared reading, the job goes to the remote
        // worker. Otherwise, when the options require a running server, the call throws instead of
        // building an in-process worker with no repository.
        if (repository == null)
        {
            if (ShouldCopyBeDoneRemotly(purgeOptions))
            {
                return new RemoteDataManagementPurgeWorker(purgeOptions);
            }

            if (purgeOptions.IsServerRunningRequired)
            {
                throw new InvalidOperationException("The original repository needed for actions could not be found.");
            }
        }

        return new DataRepositoryDataManagementPurgeWorker(_dataManagementService, purgeOptions, repository);
    }

    public IDataRepositoryPurger GetDataRepositoryPurger(IDataRepository repository,
        PurgeDataManagementJobOptions purgeOptions)
    {
        // SingleOrDefault throws when more than one plugin matches the repository type. The result
        // is null when no plugin matches, or when the matching plugin has no purge part or
        // factory.
        return _plugins
            .Where(p => p.DataRepositoryType.Equals(repository.Identifier.Type))
            .Select(p => p.Purge?.DataRepositoryPurgerFactory)
            .SingleOrDefault()
            ?.CreateDataRepositoryPurger(repository, purgeOptions);
    }

    public IEnumerable<IDataRepositoryIdentifier> GetPurgeableDataRepositoryIdentifiers()
    {
        // Only plugins with a purge factory contribute, and each one adds every identifier its
        // provider reports.
        return _plugins
            .Where(p => p.Purge?.DataRepositoryPurgerFactory != null)
            .SelectMany(p => p.DataRepositoryIdentifierProvider.GetDataRepositoryIdentifiers());
    }

    private bool ShouldCopyBeDoneRemotly(PurgeDataManagementJobOptions purgeOptions)
    {
        return !RepositoryAccessPolicyRegistry.Instance.CanAccessRepository(
            purgeOptions.SourceOptions.SourceDataRepositoryIdentifier, FileAccess.Read, FileShare.Read);
    }
}
