using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Entry point to one file-based archive. It groups the data, states, events and analysis
    /// parameters accesses over a single files archive and configuration.
    /// </summary>
    public interface IHdDataRepository : IDataRepository, INotifyNotEnoughFreeSpaceOnDisk, IDisposable
    {
        /// <summary>
        /// Files archive used by the data repository.
        /// </summary>
        IFilesArchive FilesArchive { get; }
        
        /// <summary>
        /// Repository identifier.
        /// </summary>
        IHdDataRepositoryIdentifier Identifier { get; }

        /// <summary>
        /// Data repository configuration access.
        /// </summary>
        IHdConfigurationAccess ConfigurationAccess { get; }

        /// <summary>
        /// Data repository data access.
        /// </summary>
        new IHdDataAccess DataAccess { get; }

        /// <summary>
        /// Data repository states access.
        /// </summary>
        IHdStatesAccess StatesAccess { get; }

        /// <summary>
        /// Data repository events access.
        /// </summary>
        IHdEventsAccess EventsAccess { get; }

        /// <summary>
        /// Data repository analysis parameters access.
        /// </summary>
        IHdAnalysisParametersAccess AnalysisParametersAccess { get; }
        
        /// <summary>
        /// Version of the data repository.
        /// </summary>
        Version DataRepositoryVersion { get; set; }

        /// <summary>
        /// Time range of data in the repository.
        /// </summary>
        bool TryGetRange(out TimeRange timeRange);        
    }
}
