/*
 * Counts stored state records, or checks whether any exist, by building a set of file readers on
 * each call and then summing or probing them. Each constructor picks how files are chosen: a
 * states filter resolved to entities, their file mappings and time ranges; a file definition
 * resolved to mappings by content type; or an explicit mapping list with one time range. That
 * choice is held as a delegate, so readers are created fresh by each Count or HasItems call and
 * disposed before it returns. File mappings are grouped by their states group name, and one
 * counter reader is built per group, with an optional files lock.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    using Common;
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    public abstract class HdStatesCounter : IHdStatesCounter, IDisposable
    {
        private readonly IFilesArchive _filesArchive;
        private readonly StateEntityCacheGroup _stateEntityCacheGroup;
        /// <summary>
        /// Optional; when null, readers are built with a null lock.
        /// </summary>
        private readonly IFilesLocker<StateLockIdentifier>? _filesLocker;
        private readonly IHdStatesFilesMapping _statesFilesMapping;
        /// <summary>
        /// Set by each constructor to the reader-building path it selects, and invoked anew by
        /// every Count and HasItems call.
        /// </summary>
        private readonly Func<IEnumerable<IStatesCounterFileReader>> _statesFilesReaderCreator;
        private static readonly Logger _logger = LoggerProvider.GetLogger("HD.HdStatesCounter");

        protected HdStatesCounter(StateEntityCacheGroup stateEntityCacheGroup, StatesFilter filter, IFilesArchive filesArchive, IFilesLocker<StateLockIdentifier>? filesLocker, IHdStatesFilesMapping statesFilesMapping)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            this._stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException(nameof(stateEntityCacheGroup));
            this._filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            this._filesLocker = filesLocker;
            this._statesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException(nameof(statesFilesMapping));
            // The filter is captured rather than expanded here, so entity lookups, file mappings
            // and the current time for relative ranges are taken when each call runs.
            this._statesFilesReaderCreator = () => this.GetSubStatesCounters(filter);
        }

        protected HdStatesCounter(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, IFilesArchive filesArchive, IFilesLocker<StateLockIdentifier>? filesLocker, IHdStatesFilesMapping statesFilesMapping)
        {
            if (fileDefinition == null)
            {
                throw new ArgumentNullException(nameof(fileDefinition));
            }

            if (timeRange is null)
            {
                throw new ArgumentNullException(nameof(timeRange));
            }

            this._filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            this._filesLocker = filesLocker;
            this._statesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException(nameof(statesFilesMapping));
            // Files are chosen by the definition's content identifier at call time; readers get no
            // entity filter, only this time range.
            this._statesFilesReaderCreator = () => this.GetSubStatesCounters(fileDefinition, timeRange);
        }

        protected HdStatesCounter(IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange, IFilesArchive filesArchive, IFilesLocker<StateLockIdentifier>? filesLocker, IHdStatesFilesMapping statesFilesMapping)
        {
            if (timeRange is null)
            {
                throw new ArgumentNullException(nameof(timeRange));
            }

            if (fileMappingsToRead is null)
            {
                throw new ArgumentNullException(nameof(fileMappingsToRead));
            }

            // An empty mapping list is rejected up front, since it could produce no reader.
            if (!fileMappingsToRead.Any())
            {
                throw new ArgumentException(nameof(fileMappingsToRead));
            }

            this._filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            this._filesLocker = filesLocker;
            this._statesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException(nameof(statesFilesMapping));
            this._statesFilesReaderCreator = () => this.GetSubStatesCounters(fileMappingsToRead, timeRange);
        }

        public long Count(CancellationToken cancellationToken = default(CancellationToken))
        {
            long numberOfItems = 0;

            // Every factory path returns a materialized list or an empty sequence, so the finally
            // block below enumerates the same reader instances.
            var statesCounterFiles = this._statesFilesReaderCreator();

            try
            {
                foreach (var stateFileReader in statesCounterFiles)
                {
                    // Cancellation is checked between readers and yields 0, not the partial sum;
                    // the finally block still disposes every reader.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return 0;
                    }

                    numberOfItems += stateFileReader.Count();
                    // Each reader is released as soon as it is counted; the finally loop disposes
                    // it again along with any reader not reached.
                    stateFileReader.Dispose();
                }
            }
            finally
            {
                // Runs on normal exit, cancellation or an exception from Count; each Dispose
                // failure is logged and swallowed, so the remaining readers are still released and
                // the original outcome stands.
                foreach (var file in statesCounterFiles)
                {
                    try
                    {
                        file.Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, $"Failed to release resources for current {nameof(IStatesCounterFileReader)}.");
                    }
                }
            }

            return numberOfItems;
        }

        public bool HasItems()
        {
            var statesCounterFiles = this._statesFilesReaderCreator();

            try
            {
                foreach (var stateFileReader in statesCounterFiles)
                {
                    // Stops at the first reader that reports items; readers after it are never
                    // probed, only disposed in the finally block.
                    if (stateFileReader.HasItems())
                    {
                        return true;
                    }

                    stateFileReader.Dispose();
                }
            }
            finally
            {
                foreach (var file in statesCounterFiles)
                {
                    try
                    {
                        file.Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, $"Failed to release resources for current {nameof(IStatesCounterFileReader)}.");
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Nothing to release, because no reader outlives a Count or HasItems call.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns null for mappings with no group; GroupBy accepts a null key, so all such
        /// mappings fall into one shared group and share one reader.
        /// </summary>
        private string? GetFileStatesGroupName(IHdFileMapping fileMapping)
        {
            if (!this._statesFilesMapping.TryGetGroupName(fileMapping, out string groupName))
            {
                return null;
            }

            return groupName;
        }

        private IEnumerable<IStatesCounterFileReader> GetSubStatesCounters(StatesFilter filter)
        {
            var stateEntityIdentifiers = filter.EntityIdentifiers.ToList();
            var statesFilesReaders = new List<IStatesCounterFileReader>();

            // Entities unknown to the active configuration are dropped with an error logged;
            // ToArray lets the list be modified while it is being filtered.
            foreach (var stateEntityIdentifier in stateEntityIdentifiers.Where(e => !this._stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(e.Id, out var entity, out var id)).ToArray())
            {
                stateEntityIdentifiers.Remove(stateEntityIdentifier);
                _logger.Error($"Unable to determine lock identifier for requested state record.");
            }

            var filterAbsoluteTime = filter.Constraints.OfType<AbsoluteTimeConstraint>().FirstOrDefault();
            var filterRelativeTime = filter.Constraints.OfType<RelativeTimeConstraint>().FirstOrDefault();
            // Only the first absolute and first relative time constraint are treated as time;
            // Except removes them, tolerates either being null, and yields the remaining
            // constraints as distinct elements.
            var filterConstraints = filter.Constraints.Except(new IStatesFilterConstraint[] { filterAbsoluteTime, filterRelativeTime });

            // Inverts entity-to-files into files-to-entities, e.g. entity A in files F1 and F2 and
            // entity B in F2 give F1:[A], F2:[A,B]; entities with no file mapping contribute
            // nothing.
            Dictionary<IHdFileMapping, List<ILantariaStateEntityIdentifier>> _fileMappings = new Dictionary<IHdFileMapping, List<ILantariaStateEntityIdentifier>>();

            foreach (var stateEntityIdentifier in stateEntityIdentifiers)
            {
                if (this._statesFilesMapping.TryGetFilesMappingsByEntity(stateEntityIdentifier.Id, out var fileMappingsToRead))
                {
                    foreach (var fileMapping in fileMappingsToRead)
                    {
                        if (!_fileMappings.TryGetValue(fileMapping, out var entityIdentifiers))
                        {
                            entityIdentifiers = new List<ILantariaStateEntityIdentifier>();
                            _fileMappings.Add(fileMapping, entityIdentifiers);
                        }

                        entityIdentifiers.Add(stateEntityIdentifier);
                    }
                }
            }

            TimeRange[]? timeRanges = null;

            // An absolute constraint wins even with no periods: timeRanges then stays null and any
            // relative constraint is ignored.
            if (filterAbsoluteTime is not null)
            {
                var periods = filterAbsoluteTime.Periods.ToArray();

                if (periods.Any())
                {
                    timeRanges = periods;
                }
            }
            else if (filterRelativeTime is not null)
            {
                // With a one-hour Duration, no ToDate and a current time of 12:00, the range
                // becomes 11:00 to 12:00.
                var endUtc = filterRelativeTime.ToDate ?? LantariaEnvironment.Instance.Now;
                var beginUtc = endUtc - filterRelativeTime.Duration;
                timeRanges = new[] { new TimeRange(beginUtc, endUtc) };
            }

            // Continuing the example, if F1 and F2 share a group name, one reader covers both
            // files with the distinct entities A and B.
            foreach (var fileMappingGroup in _fileMappings.GroupBy(p => this.GetFileStatesGroupName(p.Key)))
            {
                var entityIdentifiers = fileMappingGroup.SelectMany(p => p.Value).Distinct();

                if (this.TryCreateStatesFileCounter(fileMappingGroup.Select(p => p.Key), entityIdentifiers, timeRanges, out var stateFileReader, filterConstraints.ToArray()))
                {
                    statesFilesReaders.Add(stateFileReader);
                }
            }

            return statesFilesReaders;
        }

        private IEnumerable<IStatesCounterFileReader> GetSubStatesCounters(IHdStatesFileDefinition fileDefinition, TimeRange timeRange)
        {
            // No mappings for the content identifier means no readers, so Count returns 0 and
            // HasItems returns false.
            if (!this._statesFilesMapping.TryGetFilesMappingsByFileType(fileDefinition.FileContentIdentifier.Identifier, out var fileMappingsToRead))
            {
                return Enumerable.Empty<IStatesCounterFileReader>();
            }

            return this.GetSubStatesCounters(fileMappingsToRead, timeRange);
        }

        private IEnumerable<IStatesCounterFileReader> GetSubStatesCounters(IEnumerable<IHdFileMapping> fileMappingsToRead, TimeRange timeRange)
        {
            if (fileMappingsToRead is null)
            {
                throw new ArgumentNullException(nameof(fileMappingsToRead), $"{nameof(fileMappingsToRead)} cannot be determined.");
            }

            var statesFilesReaders = new List<IStatesCounterFileReader>();

            // No entity filter is applied here; each group is read over the single given time
            // range.
            foreach (var fileMappingGroup in fileMappingsToRead.GroupBy(this.GetFileStatesGroupName))
            {
                if (this.TryCreateStatesFileCounter(fileMappingGroup, stateEntityIdentifiers: default, new[] { timeRange }, out var statesCounterFileReader))
                {
                    statesFilesReaders.Add(statesCounterFileReader);
                }
            }

            return statesFilesReaders;
        }

        /// <summary>
        /// Returns true in every case, so every group yields a reader; a lock over the entities'
        /// lock identifiers is created only when a files locker was supplied, otherwise null is
        /// passed.
        /// </summary>
        private bool TryCreateStatesFileCounter(IEnumerable<IHdFileMapping> fileMappings, IEnumerable<ILantariaStateEntityIdentifier>? stateEntityIdentifiers, IEnumerable<TimeRange>? timeRanges, out IStatesCounterFileReader statesCounterFileReader, params IStatesFilterConstraint[] filterConstraints)
        {
            var lockIdentifiers = HdStatesProvider.GetLockIdentifiers(this._stateEntityCacheGroup, stateEntityIdentifiers);
            statesCounterFileReader = HdStatesProvider.FileReaderBuilder.CreateCounterReader(fileMappings, this._filesLocker?.CreateLock(lockIdentifiers), stateEntityIdentifiers, this._filesArchive, timeRanges, filterConstraints);
            return true;
        }
    }
}
