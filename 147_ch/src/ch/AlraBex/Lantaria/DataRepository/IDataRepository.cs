using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines a <see cref="IDataRepository"/> that can be used to store and
    /// retrieved measurement information.
    /// </summary>
    /// <remarks>
    /// This repository is designed to store data that are used for post-analysis, they are not either the configuration
    /// of the LANTARIA1 or LANTARIA2 devices.
    /// </remarks>
    public interface IDataRepository : INotifyNotEnoughFreeSpaceOnDisk, IDisposable
    {
        /// <summary>
        /// Gets the configuration access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IConfigurationAccess"/> instance that can be used to read and write configurations
        /// to the repository.
        /// <para>
        /// Optional configuration of LANTARIA2 and LANTARIA3 data repositories.
        /// </para>
        /// </remarks>
        IConfigurationAccess ConfigurationAccess { get; }

        /// <summary>
        /// Gets the data access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IDataAccess"/> instance that can be used to read and write sources data
        /// to the repository.
        /// </remarks>
        IDataAccess DataAccess { get; }

        /// <summary>
        /// Gets the states access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IStatesAccess"/> instance that can be used to read and write states
        /// to the repository.
        /// </remarks>
        IStatesAccess StatesAccess { get; }

        /// <summary>
        /// Gets the events access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IEventsAccess"/> instance that can be used to read and write events
        /// to the repository.
        /// <para>
        /// Events are used to log information about specific systems operations, errors or anomalies.
        /// </para>
        /// </remarks>
        IEventsAccess EventsAccess { get; }

        /// <summary>
        /// Gets the alarms access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IAnalysisParametersAccess"/> instance that can be used to read and write alarms
        /// to the <see cref="IDataRepository"/>.
        /// </remarks>
        IAnalysisParametersAccess AnalysisParametersAccess { get; }

        /// <summary>
        /// Gets the general informations access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IGeneralInformationsAccess"/> instance that can be used to read and write general informations
        /// to the <see cref="IDataRepository"/>.
        /// </remarks>
        IGeneralInformationsAccess GeneralInformationsAccess { get; }


        /// <summary>
        /// Gets the files access.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IFilesAccess"/> instance that can be used to read and write
        /// files to the <see cref="IDataRepository"/>.
        /// </remarks>
        IFilesAccess FilesAccess { get; }

        /// <summary>
        /// Get the identifier of the <see cref="IDataRepository"/>
        /// </summary>
        IDataRepositoryIdentifier Identifier { get; }


        /// <summary>
        /// Gets a value indicating whether the <see cref="IDataRepository"/> needs to be updated.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate the <see cref="IDataRepository"/> needs to be updated, otherwise false.
        /// <para>
        /// The caller gets the updaters to perform the data repository update.
        /// <para>
        /// It typically happens when the last-run version of the <see cref="IDataRepository"/> file
        /// parser component differs from the version used to access the <see cref="IDataRepository"/>.
        /// </para>
        /// This may happen after a firmware update.
        /// </para>
        /// </remarks>
        /// <param name="updateDescriptors">The ordered data repository updates to apply in order to update the <see cref="IDataRepository"/>.</param>
        /// <param name="isDataRepositoryTooRecent">False if the <paramref name="updateDescriptors"/> is null because no updater is applicable.<br />True to indicate that the last parser version is newer than the current one.</param>
        bool IsUpdateRequired(out IEnumerable<IDataRepositoryUpdaterDescriptor> updateDescriptors, out bool isDataRepositoryTooRecent);

        /// <summary>
        /// Gets the data repository update background worker.
        /// </summary>
        IDataRepositoryUpdateBackgroundWorker GetBackgroundWorkerUpdater();

        /// <summary>
        /// Writes all remaining portion of data to the disk, it is useful if the <see cref="IDataRepository"/> needs an immediate shut down or to ensure the
        /// continuity of the data file
        /// </summary>
        void ForceFlush();

        /// <summary>
        /// Gets the activation date of the earliest <see cref="LantariaConfiguration"/>.
        /// </summary>
        /// <remarks>
        /// If none of the <see cref="LantariaConfiguration"/> were active for at least
        /// one sample block, this method returns false.
        /// </remarks>
        /// <param name="firstActivation">The activation date of the earliest configuration.</param>
        /// <returns>True if the first reactivation date was found</returns>
        bool TryGetActivationDateOfEarliestConfiguration(out DateTime firstActivation);

        /// <summary>
        /// Check the current file and
        /// the number of recovery steps to reach a non corrupted state.
        /// </summary>
        /// <exception cref="FileNotFoundException">If the <see cref="IDataRepositoryIdentifier.DataRepositoryName"/> doesn't exist on the disk.</exception>
        /// <exception cref="InvalidDataException">If the Data Repository has too many corruptions which prevents it from opening.</exception>
        void CheckIfCorrupted();
    }
}
