/*
 * Merges several per-file state readers into one time-ordered stream of state items. A constructor
 * builds the sub-readers, either from a StatesFilter (entities, time constraints, other
 * constraints) or from a plain set of file mappings. It then primes each sub-reader with one
 * TryRead so that each sub-reader holds a current item, and drops those that have none. TryRead
 * returns the item whose timestamp equals the cached current timestamp and advances that
 * sub-reader. It then recomputes the timestamp as the minimum over the sub-readers, or the maximum
 * when a MostRecentConstraint asks for newest-first order. Dispose releases every sub-reader ever
 * created, including ones already exhausted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdStatesReader : IHdStatesReader, IStatesReader, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.HdStatesReader");

        private readonly IFilesLocker<StateLockIdentifier> _filesLocker;
        private readonly StateEntityCacheGroup _stateEntityCacheGroup;
        private readonly IFilesArchive _filesArchive;
        private readonly IHdStatesFilesMapping _statesFilesMapping;
        private readonly DateTime _timeStampEndForOpenStates;

        /// <summary>
        /// Every sub-reader created, kept so Dispose can release them after they leave
        /// _remainingDataReadersToUse.
        /// </summary>
        private readonly List<IHdStatesFilesReader> _dataReaders = new List<IHdStatesFilesReader>();
        /// <summary>
        /// Sub-readers whose last TryRead succeeded, so each one holds a CurrentItem;
        /// UpdateCurrentTimestamp relies on this.
        /// </summary>
        private readonly List<IHdStatesFilesReader> _remainingDataReadersToUse;
        /// <summary>
        /// Maximum number of items TryRead hands out; -1 means no limit.
        /// </summary>
        private readonly long _numberOfItemsToLoad;
        private long _numberOfLoadedItems;
        private readonly MostRecentConstraint _mostRecentConstraint;
        /// <summary>
        /// Timestamp of the next item to return; null once no sub-reader is left.
        /// </summary>
        private DateTime? _currentStateItemTimestamp;

        protected HdStatesReader(IFilesLocker<StateLockIdentifier> filesLocker, StateEntityCacheGroup stateEntityCacheGroup, StatesFilter filter,
            IFilesArchive filesArchive,
            IHdStatesFilesMapping statesFilesMapping, DateTime? timeStampEndForOpenStates)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            _filesLocker = filesLocker;
            _stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException("stateEntityCacheGroup");
            _filesArchive = filesArchive ?? throw new ArgumentNullException("filesArchive");
            _statesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException("statesFilesMapping");
            // Without an explicit value, the current time rounded to the millisecond is passed to
            // every sub-reader.
            _timeStampEndForOpenStates = timeStampEndForOpenStates ?? LantariaEnvironment.Instance.Now.RoundAtMillisecond();

            _remainingDataReadersToUse = GetSubDataReaders(filter);
            _dataReaders.AddRange(_remainingDataReadersToUse);

            _mostRecentConstraint = filter.Constraints.OfType<MostRecentConstraint>().FirstOrDefault();
            // With a MostRecentConstraint of Count 5, TryRead stops after five items, taken newest
            // first.
            _numberOfItemsToLoad = _mostRecentConstraint?.Count ?? -1;

            // Iterates a copy because failing readers are removed from the list inside the loop.
            // Priming loads each reader's first CurrentItem.
            foreach (IHdStatesFilesReader reader in _remainingDataReadersToUse.ToArray())
            {
                try
                {
                    ILantariaStateItem item;
                    if (!reader.TryRead(out item))
                    {
                        reader.Dispose();
                        _remainingDataReadersToUse.Remove(reader);
                    }
                }
                catch (Exception)
                {
                    // A reader that throws while priming is disposed and skipped, and construction
                    // continues with the rest.
                    reader.Dispose();
                    _remainingDataReadersToUse.Remove(reader);
                }
            }

            UpdateCurrentTimestamp();
        }

        protected HdStatesReader(IFilesLocker<StateLockIdentifier> filesLocker, StateEntityCacheGroup stateEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappingsToRead, IFilesArchive filesArchive,
            IHdStatesFilesMapping statesFilesMapping, DateTime? timeStampEndForOpenStates)
        {
            if (fileMappingsToRead == null)
            {
                throw new ArgumentNullException("fileMappingsToRead");
            }

            if (!fileMappingsToRead.Any())
            {
                throw new ArgumentException("fileMappingsToRead");
            }

            _filesLocker = filesLocker;
            _stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException("stateEntityCacheGroup");
            _filesArchive = filesArchive ?? throw new ArgumentNullException("filesArchive");
            _statesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException("statesFilesMapping");
            _timeStampEndForOpenStates = timeStampEndForOpenStates ?? LantariaEnvironment.Instance.Now.RoundAtMillisecond();

            _remainingDataReadersToUse = GetSubDataReaders(fileMappingsToRead);
            _dataReaders.AddRange(_remainingDataReadersToUse);

            // No MostRecentConstraint exists here, so reading is unlimited and in ascending
            // timestamp order.
            _numberOfItemsToLoad = -1;

            // Unlike the filter constructor, a reader that throws here is not skipped: all readers
            // are disposed and the exception escapes the constructor.
            try
            {
                foreach (IHdStatesFilesReader reader in _remainingDataReadersToUse.ToArray())
                {
                    ILantariaStateItem item;
                    if (!reader.TryRead(out item))
                    {
                        _remainingDataReadersToUse.Remove(reader);
                        reader.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }

            UpdateCurrentTimestamp();
        }

        public bool TryRead(out ILantariaStateItem stateItem)
        {
            // Returns false when every sub-reader is exhausted, when the item limit is reached, or
            // when no current timestamp exists.
            if (_remainingDataReadersToUse.All(r => r.CurrentItem == null) || (_numberOfItemsToLoad != -1 && _numberOfLoadedItems >= _numberOfItemsToLoad) || !(_currentStateItemTimestamp != null))
            {
                stateItem = null;
                return false;
            }

            // On equal timestamps the first matching reader in list order wins. The other readers
            // keep their item for the next call, because the timestamp does not change. With A at
            // 10:00 and B at 10:00 and 10:05, ascending order yields A 10:00, B 10:00, B 10:05.
            IHdStatesFilesReader reader = _remainingDataReadersToUse.First(r => r.CurrentItem != null && r.CurrentItem.TimeStamp == _currentStateItemTimestamp.Value);
            stateItem = reader.CurrentItem;
            _numberOfLoadedItems++;

            ILantariaStateItem _;
            // Advances the chosen reader. An exhausted reader leaves the remaining list but is
            // still disposed later through _dataReaders.
            if (!reader.TryRead(out _))
            {
                _remainingDataReadersToUse.Remove(reader);
            }

            UpdateCurrentTimestamp();

            return true;
        }

        /// <summary>
        /// Errors from individual readers are logged so that the other readers are still disposed.
        /// The cleared lists make a second call a no-op, and any later TryRead returns false.
        /// </summary>
        public void Dispose()
        {
            foreach (IHdStatesFilesReader dataReader in _dataReaders)
            {
                try
                {
                    dataReader.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Dispose: failed to properly dispose reader", Array.Empty<object>());
                }
            }

            _remainingDataReadersToUse.Clear();
            _dataReaders.Clear();
        }

        /// <summary>
        /// Files without a group name return null, so they are grouped together under a null key.
        /// </summary>
        private string GetFileStatesGroupName(IHdFileMapping fileMapping)
        {
            if (!_statesFilesMapping.TryGetGroupName(fileMapping, out var groupName))
            {
                return null;
            }

            return groupName;
        }

        /// <summary>
        /// Builds one reader per FileTypeIdentifier over the whole time span, with no entity filter
        /// and no extra constraints.
        /// </summary>
        private List<IHdStatesFilesReader> GetSubDataReaders(IEnumerable<IHdFileMapping> fileMappingsToRead)
        {
            List<IHdStatesFilesReader> readers = new List<IHdStatesFilesReader>();
            IEnumerable<TimeRange> timeRanges = new TimeRange[1]
            {
                new TimeRange(DateTime.MinValue, DateTime.MaxValue)
            };
            foreach (IGrouping<Guid, IHdFileMapping> fileTypeGroup in from f in fileMappingsToRead
                                                                       group f by f.FileTypeIdentifier)
            {
                if (TryCreateStatesFileReader(fileTypeGroup, null, timeRanges, out var statesFilesReader))
                {
                    readers.Add(statesFilesReader);
                }
            }

            return readers;
        }

        private List<IHdStatesFilesReader> GetSubDataReaders(StatesFilter filter)
        {
            List<ILantariaStateEntityIdentifier> identifiers = filter.EntityIdentifiers.ToList();

            // Entity identifiers missing from the active configuration are dropped and logged
            // rather than failing the filter.
            foreach (var id in identifiers.Where(e => !_stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(e.Id, out var _, out var _)).ToArray())
            {
                identifiers.Remove(id);
                _logger.Error("GetSubDataReaders: failed to retrieve entity from current cache group, it will not be considered!");
            }

            List<IHdStatesFilesReader> readers = new List<IHdStatesFilesReader>();
            AbsoluteTimeConstraint absoluteTimeConstraint = filter.Constraints.OfType<AbsoluteTimeConstraint>().FirstOrDefault();
            RelativeTimeConstraint relativeTimeConstraint = filter.Constraints.OfType<RelativeTimeConstraint>().FirstOrDefault();
            // Time constraints are turned into time ranges below. Every other constraint is passed
            // unchanged to each sub-reader.
            IEnumerable<IStatesFilterConstraint> remainingConstraints = filter.Constraints.Except(new IStatesFilterConstraint[2]
            {
                absoluteTimeConstraint,
                relativeTimeConstraint
            });

            Dictionary<IHdFileMapping, List<ILantariaStateEntityIdentifier>> fileToEntitiesMapping = new Dictionary<IHdFileMapping, List<ILantariaStateEntityIdentifier>>();

            // Inverts entity-to-files into file-to-entities. One entity may appear under several
            // files, and one file may collect several entities.
            foreach (ILantariaStateEntityIdentifier entityIdentifier in identifiers)
            {
                if (_statesFilesMapping.TryGetFilesMappingsByEntity(entityIdentifier.Id, out IEnumerable<IHdFileMapping> fileMappings))
                {
                    foreach (IHdFileMapping fileMapping in fileMappings)
                    {
                        if (!fileToEntitiesMapping.TryGetValue(fileMapping, out List<ILantariaStateEntityIdentifier> entities))
                        {
                            entities = new List<ILantariaStateEntityIdentifier>();
                            fileToEntitiesMapping.Add(fileMapping, entities);
                        }

                        entities.Add(entityIdentifier);
                    }
                }
            }

            // An absolute constraint takes precedence over a relative one. With neither, null
            // ranges are passed to the reader builder.
            IEnumerable<TimeRange> timeRanges = null;
            if (absoluteTimeConstraint != null)
            {
                timeRanges = absoluteTimeConstraint.Periods.ToArray();
            }
            else if (relativeTimeConstraint != null)
            {
                DateTime toDate = relativeTimeConstraint.ToDate ?? LantariaEnvironment.Instance.Now;
                // For example, Duration 1 h with ToDate 12:00 gives 11:00 to 12:00. Without ToDate
                // the unrounded current time is used.
                DateTime fromDate = toDate - relativeTimeConstraint.Duration;
                timeRanges = new TimeRange[1]
                {
                    new TimeRange(fromDate, toDate)
                };
            }

            // Creates one sub-reader per states group, covering all of the group's files and the
            // distinct entities mapped to them.
            foreach (var fileGroup in from p in fileToEntitiesMapping
                                      group p by GetFileStatesGroupName(p.Key))
            {
                IEnumerable<ILantariaStateEntityIdentifier> groupEntityIdentifiers = fileGroup.SelectMany((KeyValuePair<IHdFileMapping, List<ILantariaStateEntityIdentifier>> p) => p.Value).Distinct();
                if (TryCreateStatesFileReader(fileGroup.Select((KeyValuePair<IHdFileMapping, List<ILantariaStateEntityIdentifier>> p) => p.Key), groupEntityIdentifiers, timeRanges, out IHdStatesFilesReader statesFilesReader, remainingConstraints.ToArray()))
                {
                    readers.Add(statesFilesReader);
                }
            }

            return readers;
        }

        private bool TryCreateStatesFileReader(IEnumerable<IHdFileMapping> fileMappings, IEnumerable<ILantariaStateEntityIdentifier> stateEntityIdentifiers, IEnumerable<TimeRange> timeRanges, out IHdStatesFilesReader statesFilesReader, params IStatesFilterConstraint[] filterConstraints)
        {
            IEnumerable<StateLockIdentifier> lockIdentifiers = HdStatesProvider.GetLockIdentifiers(_stateEntityCacheGroup, stateEntityIdentifiers);
            // A lock over the entities' lock identifiers is created only when a files locker was
            // supplied; otherwise the builder receives null.
            statesFilesReader = HdStatesProvider.FileReaderBuilder.CreateReader(fileMappings, _filesLocker == null ? null : _filesLocker.CreateLock(lockIdentifiers), stateEntityIdentifiers, _stateEntityCacheGroup, _filesArchive, timeRanges, _timeStampEndForOpenStates, filterConstraints);
            // Returns true in every case, so each call adds a reader.
            return true;
        }

        private void UpdateCurrentTimestamp()
        {
            // With no sub-reader left, the null timestamp makes TryRead return false.
            if (!_remainingDataReadersToUse.Any())
            {
                _currentStateItemTimestamp = null;
                return;
            }

            if (_mostRecentConstraint != null)
            {
                // Max gives newest-first order for MostRecentConstraint; otherwise Min gives
                // oldest-first order.
                _currentStateItemTimestamp = _remainingDataReadersToUse.Max((IHdStatesFilesReader r) => r.CurrentItem.TimeStamp);
            }
            else
            {
                _currentStateItemTimestamp = _remainingDataReadersToUse.Min((IHdStatesFilesReader r) => r.CurrentItem.TimeStamp);
            }
        }
    }
}
