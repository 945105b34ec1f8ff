/*
 * Merges several per-entity data streams into one stream ordered by timestamp. The constructor
 * resolves each entity named in the filter and works out that entity's constraints, borrowing
 * those of its dependent entities when it has none of its own. It then opens one non-ordered
 * reader per entity in the _dataReaders array. TryRead keeps one pending item per reader in the
 * parallel _currentDataItems array, returns the earliest one and refills only that reader's slot,
 * so each child reader must yield items in timestamp order for the output to be ordered. Progress
 * from the child readers is averaged and reported only when it rises.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class HdMultiEntityDataReader : IHdDataReader, ILantariaDataReaderWithProgress, IResettableWatchdogTimerReader
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(44752));

        private readonly IEnumerable<IHdPackageAccess> _packageAccesses;
        private readonly IFilesLocker<DataLockIdentifier> _filesLocker;
        private readonly DataEntityCacheGroup _dataEntityCacheGroup;
        private readonly bool _headerOnly;
        private readonly IFilesArchive _filesArchive;
        private readonly IHdDataFilesMapping _dataFilesMapping;

        /// <summary>
        /// Defers filling the per-reader slots until the first TryRead, so construction reads no
        /// items.
        /// </summary>
        private bool _firstRead = true;

        /// <summary>
        /// Index-aligned with _currentDataItems. A null entry means the reader could not be created
        /// or is exhausted and already disposed.
        /// </summary>
        private readonly NonOrderedHdDataReader[] _dataReaders;
        private readonly ILantariaDataItem[] _currentDataItems;

        private int _currentProgressPercentage;
        /// <summary>
        /// Holds the latest percentage per child reader, keyed by sender. Only readers that have
        /// reported appear here, so the average ignores readers that have not reported yet.
        /// </summary>
        private readonly Dictionary<ILantariaDataReaderWithProgress, int> _readersProgressPercentage = new Dictionary<ILantariaDataReaderWithProgress, int>();
        #endregion

        #region Properties
        /// <summary>
        /// Always empty for this reader.
        /// </summary>
        public IEnumerable<DecimationInformation> DecimationInformation { get; } = Enumerable.Empty<DecimationInformation>();
        #endregion

        #region Events
        public event EventHandler<ILantariaDataReaderWithProgress, ProgressChangedEventArgs> ProgressChanged;
        #endregion

        #region Constructors
        public HdMultiEntityDataReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesLocker<DataLockIdentifier> filesLocker, DataEntityCacheGroup dataEntityCacheGroup, DataFilter filter, bool headerOnly, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping)
        {
            _packageAccesses = packageAccesses;
            _filesLocker = filesLocker;
            _dataEntityCacheGroup = dataEntityCacheGroup;
            _headerOnly = headerOnly;
            _filesArchive = filesArchive;
            _dataFilesMapping = dataFilesMapping;

            // Identifiers that cannot be resolved are dropped, so the arrays below can be shorter
            // than the filter's identifier list.
            List<IDataEntity> filterDataEntities = filter.EntityIdentifiers.Select(i => GetDataEntity(dataEntityCacheGroup, i)).Where(i => i != null).ToArray().ToList();

            // Groups the dependent entities present in the filter by the identifier of their
            // source entity. The boolean records whether that source entity is itself in the
            // filter.
            Dictionary<ILantariaDataEntityIdentifier, Tuple<IDependantDataEntity[], bool>> dependantDataEntitiesMap = filterDataEntities.OfType<IDependantDataEntity>().GroupBy(e => e.SourceDataEntity.Identifier).ToDictionary(e => e.Key, e =>
            {
                IDependantDataEntity[] dependantDataEntities = e.ToArray();

                bool dependantDataEntityInFilter = filterDataEntities.Any(de => Equals(de.Identifier, e.Key));

                return new Tuple<IDependantDataEntity[], bool>(dependantDataEntities, dependantDataEntityInFilter);
            });

            // Constraints that are not OrderedConstraint instances are passed to every per-entity
            // reader.
            IEnumerable<IDataFilterConstraint> unorderedLimitConstraints = filter.Constraints.Except(filter.Constraints.OfType<OrderedConstraint>());

            _dataReaders = new NonOrderedHdDataReader[filterDataEntities.Count];
            _currentDataItems = new ILantariaDataItem[filterDataEntities.Count];

            for (int i = 0; i < filterDataEntities.Count; ++i)
            {
                IDataEntity dataEntity = filterDataEntities[i];

                // An entity without its own constraints gets a new list that is written back into
                // the caller's filter, so construction changes the filter object. That list
                // receives every constraint of the filter's dependent entities whose source is
                // this entity. An entity that already has constraints gets none copied.
                if (!filter.DataEntityConstraints.TryGetValue(dataEntity.Identifier, out var entityConstraints))
                {
                    entityConstraints = new List<IDataFilterConstraint>();
                    filter.DataEntityConstraints[dataEntity.Identifier] = entityConstraints;

                    if (dependantDataEntitiesMap.TryGetValue(dataEntity.Identifier, out var dependantDataEntities))
                    {
                        foreach (IDependantDataEntity dependantDataEntity in dependantDataEntities.Item1)
                        {
                            if (filter.DataEntityConstraints.ContainsKey(dependantDataEntity.Identifier))
                            {
                                foreach (IDataFilterConstraint constraint in filter.DataEntityConstraints[dependantDataEntity.Identifier])
                                {
                                    entityConstraints.Add(constraint);
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < filterDataEntities.Count; i++)
            {
                IDataEntity dataEntity = filterDataEntities[i];
                ILantariaDataEntityIdentifier identifier = dataEntity.Identifier;

                // Union removes duplicates, so a constraint present both for the entity and
                // filter-wide is passed only once.
                IEnumerable<IDataFilterConstraint> constraints = filter.DataEntityConstraints[identifier].Union(unorderedLimitConstraints);
                // A failed creation leaves a null slot, which TryRead treats as an exhausted
                // reader.
                if (TryGetDataReader(constraints, identifier, out NonOrderedHdDataReader dataReader))
                {
                    _dataReaders[i] = dataReader;
                    dataReader.ProgressChanged += OnDataReaderProgressChanged;
                }
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Only readers still open are disposed; exhausted ones were already disposed in
        /// SetCurrentItem.
        /// </summary>
        public void Dispose()
        {
            _dataReaders.ForEach(r =>
            {
                r?.Dispose();
            });
        }
        #endregion

        /// <summary>
        /// The first call fills every slot with one item and reports progress. Each call then
        /// returns the item with the smallest timestamp and reads the next item from that same
        /// reader. Example: pending items at times 5, 3 and 7 return the 3 and refill slot 1 only.
        /// When every slot is empty, progress is forced to 100 and false is returned.
        /// </summary>
        public bool TryRead(out ILantariaDataItem dataItem)
        {
            if (_firstRead)
            {
                _firstRead = false;

                for (int i = 0; i < _dataReaders.Length; ++i)
                {
                    SetCurrentItem(i);
                }

                NotifyProgressChanged();
            }

            if (TryGetMinTimestampItem(out dataItem, out int index))
            {
                SetCurrentItem(index);

                NotifyProgressChanged();
                return true;
            }

            _currentProgressPercentage = 100;
            NotifyProgressChanged();

            dataItem = null;
            return false;
        }

        /// <summary>
        /// Forwards the reset to each reader that is still open.
        /// </summary>
        public void ResetWatchdogTimer()
        {
            _dataReaders.ForEach(r => r?.ResetWatchdogTimer());
        }

        #region Private Methods
        /// <summary>
        /// Each child reader gets a filter that names only this entity. Any exception from
        /// construction is logged and turned into false rather than failing the whole multi-entity
        /// reader.
        /// </summary>
        private bool TryGetDataReader(IEnumerable<IDataFilterConstraint> constraints, ILantariaDataEntityIdentifier dataEntityIdentifier,
            out NonOrderedHdDataReader dataReader)
        {
            try
            {
                DataFilter dataFilter = new DataFilter();
                dataFilter.EntityIdentifiers.Add(dataEntityIdentifier);
                constraints.ForEach(c => dataFilter.Constraints.Add(c));

                dataReader = new NonOrderedHdDataReader(_packageAccesses, _filesLocker, _dataEntityCacheGroup, dataFilter, _headerOnly, _filesArchive, _dataFilesMapping, FileArchiveStreamMode.SafeFinalizerFileStream);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, global::StringTable.Get(43203));
                dataReader = null;

                return false;
            }
        }

        private bool TryGetMinTimestampItem(out ILantariaDataItem minTimestampItem, out int readerIndex)
        {
            minTimestampItem = null;
            readerIndex = -1;

            for (int i = 0; i < _currentDataItems.Length; ++i)
            {
                ILantariaDataItem dataItem = _currentDataItems[i];

                // The strict less-than keeps the earlier slot on equal timestamps, so ties come
                // out in reader order.
                if (dataItem != null && (minTimestampItem == null || dataItem.TimeStamp < minTimestampItem.TimeStamp))
                {
                    minTimestampItem = dataItem;
                    readerIndex = i;
                }
            }

            return minTimestampItem != null;
        }

        private void SetCurrentItem(int index)
        {
            ILantariaDataReader dataReader = _dataReaders[index];

            // A null slot and a false TryRead both give null; the out value is used only when
            // TryRead returned true.
            ILantariaDataItem dataItem = dataReader?.TryRead(out dataItem) == true ? dataItem : null;
            _currentDataItems[index] = dataItem;

            // An exhausted reader is disposed at once and its slot cleared, so it is never read
            // again.
            if (dataItem == null)
            {
                dataReader?.Dispose();
                _dataReaders[index] = null;
            }
        }

        private void OnDataReaderProgressChanged(ILantariaDataReaderWithProgress sender, ProgressChangedEventArgs args)
        {
            _readersProgressPercentage[sender] = args.ProgressPercentage;
            // The average of the last reported values is truncated by the int cast: 40 and 85 give
            // 62.5, reported as 62. Only a rise is published, so reported progress never goes
            // down, even when a newly reporting reader lowers the average.
            int newPercentage = (int)_readersProgressPercentage.Values.Average();
            if (newPercentage > _currentProgressPercentage)
            {
                _currentProgressPercentage = newPercentage;
                NotifyProgressChanged();
            }
        }

        private void NotifyProgressChanged()
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(_currentProgressPercentage, null));
        }

        /// <summary>
        /// Resolves the entity by Id in the active configuration and, when the requested SubId
        /// differs from the top entity's, descends to that sub entity. A failed lookup is logged
        /// and returns whatever the lookup left in the out value. The constructor filters out null
        /// results.
        /// </summary>
        private IDataEntity GetDataEntity(DataEntityCacheGroup dataEntityCacheGroup, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            if (dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataEntityIdentifier.Id, out IDataEntity topDataEntity, out _))
            {
                if (dataEntityIdentifier.SubId != topDataEntity.Identifier.SubId)
                {
                    topDataEntity = topDataEntity.GetSubDataEntity<IDataEntity>(dataEntityIdentifier.SubId);
                }
            }
            else
            {
                _logger.Error(global::StringTable.Get(44844));
            }

            return topDataEntity;
        }
        #endregion
    }
}
