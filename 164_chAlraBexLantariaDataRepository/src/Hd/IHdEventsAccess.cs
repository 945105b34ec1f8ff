using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Event-specific access to the archive: file mappings, definitions, range, statistics,
    /// writers, counting and possible updaters.
    /// </summary>
    public interface IHdEventsAccess : IEventsAccess, IHdAccess
    {
        /// <summary>
        /// Hd events files mapping instance.
        /// </summary>
        new IHdEventsFilesMapping FilesMapping { get; }
        
        /// <summary>
        /// Hd events file definitions.
        /// </summary>
        IEnumerable<IHdEventsFileDefinition> EventsFileDefinitions { get; }

        /// <summary>
        /// Events time range from the repository.
        /// </summary>
        bool TryGetEventsRange(out TimeRange dataRange);

        /// <summary>
        /// Events statistics reader.
        /// </summary>
        IHdEventsStatisticsReader GetStatisticsReader();

        /// <summary>
        /// Writer to add events in the repository.
        /// </summary>
        IHdEventsWriter GetWriter(IHdEventsFileOptions eventsFileOptions, bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Writer to add events in the repository.
        /// </summary>
        IHdEventsWriter GetWriter(bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Counts the events of one file definition within the time range. Pass true for
        /// callingThreadAlreadyHoldLock only when the caller already holds the repository lock.
        /// </summary>
        long GetEventsCount(IHdEventsFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Possible updaters to apply for the data in the repository.
        /// </summary>
        IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent);
    }
}
