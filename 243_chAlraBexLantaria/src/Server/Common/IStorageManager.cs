using System;

using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Central storage entry point giving access to every repository area. The four events signal
    /// low disk space: Up when a warning or critical level is reached, Down when space is back
    /// above it. Initialize must run with the start file path before the accessors are used.
    /// </summary>
    public interface IStorageManager : IManager
    {
        event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceWarningDown;

        event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceWarningUp;

        event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceCriticalDown;

        event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceCriticalUp;

        /// <summary>
        /// Gets the data repository instance.
        /// </summary>
        /// <value>
        /// The data repository.
        /// </value>
        IDataRepository DataRepository { get; }
        
        /// <summary>
        /// Gets the data access to the data repository through the LANTARIA data repository interface.
        /// </summary>
        /// <value>
        /// The data access.
        /// </value>
        IDataAccess DataAccess { get; }
        
        /// <summary>
        /// Gets the events access.
        /// </summary>
        /// <value>
        /// The events access.
        /// </value>
        IEventsAccess EventsAccess { get; }

        /// <summary>
        /// Gets the states access.
        /// </summary>
        /// <value>
        /// The states access.
        /// </value>
        IStatesAccess StatesAccess { get; }

        IConfigurationAccess ConfigurationAccess { get; }

        IAnalysisParametersAccess AnalysisParametersAccess { get; }

        IAccessRightsAccess AccessRightsAccess { get; }

        IGeneralInformationAccess GeneralInformationAccess { get; }

        /// <summary>
        /// Gets the data repository start file path.
        /// </summary>
        /// <value>
        /// The data repository start file path.
        /// </value>
        string DataRepositoryStartFilePath { get; }

        /// <summary>
        /// Wait times used by the repository when flushing files to disk.
        /// </summary>
        int TimeToWaitBetweenFileFlush { get; set; }

        int TimeToWaitBetweenFileFlushCycle { get; set; }

        void Initialize (string dataRepositoryStartFilePath);

        /// <summary>
        /// Current disk space figures for the repository drive.
        /// </summary>
        DiskSpaceInformation GetDiskSpaceInformation ();
    }
}
