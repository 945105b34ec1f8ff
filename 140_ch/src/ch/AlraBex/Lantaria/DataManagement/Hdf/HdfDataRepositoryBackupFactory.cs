using System;
using System.Threading;

using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

#nullable enable

namespace ch.AlraBex.Lantaria.DataManagement.Hdf;

/// <summary>
/// Implementation of the <see cref="IDataRepositoryBackupFactory"/>.
/// </summary>
internal sealed class HdfDataRepositoryBackupFactory : IDataRepositoryBackupFactory
{
    /// <summary>
    /// Private so that Instance stays the only factory; it holds no state, so the one instance can
    /// serve every caller.
    /// </summary>
    private HdfDataRepositoryBackupFactory() { }

    /// <summary>
    /// Singleton instance of the factory.
    /// </summary>
    public static HdfDataRepositoryBackupFactory Instance { get; } = new();

    /// <summary>
    /// Create a <see cref="IDataRepositoryBackup"/> object for HDF repository.
    /// </summary>
    /// <param name="dataRepository">The <see cref="IDataRepository"/>.</param>
    /// <param name="backupOptions">Options to use when performing a backup.</param>
    /// <param name="cancellationToken"><see cref="CancellationToken"/> associated to the backup.</param>
    public IDataRepositoryBackup CreateDataRepositoryBackup(IDataRepository dataRepository,
        BackupDataManagementJobOptions backupOptions,
        CancellationToken cancellationToken)
    {
        // Both arguments are checked before the type test, so a null repository yields
        // ArgumentNullException rather than NotSupportedException.
        if (dataRepository is null)
        {
            throw new ArgumentNullException(nameof(dataRepository));
        }

        if (backupOptions is null)
        {
            throw new ArgumentNullException(nameof(backupOptions));
        }

        // The store's concrete type, not its identifier, decides support; any other repository
        // fails here, and its Identifier.Type goes into the message.
        if (dataRepository is not HdfDataRepository hdfDataRepository)
        {
            throw new NotSupportedException($"This factory is not supported for {dataRepository.Identifier.Type} data repositories");
        }

        // A new backup job is created on every call, and the token is passed to it.
        return new HDataRepositoryBackup(hdfDataRepository, backupOptions, cancellationToken);
    }
}
