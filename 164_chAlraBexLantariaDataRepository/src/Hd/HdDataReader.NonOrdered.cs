/*
 * Reads HD data items from several entities one at a time by chaining sub-readers. The
 * constructors turn the filter or the given entity into a queue of factories, one per entity that
 * must be read from files; each factory builds that entity's file reader only when it is dequeued.
 * TryRead drains each sub-reader in turn. For each item of a source entity it also creates items
 * for the dependant entities that derive from it, and queues them for later calls. When a
 * sub-reader runs out, its read and available counts are added to per-entity decimation
 * information, and the reader is disposed before the next factory runs. Progress is reported as
 * the share of factories already dequeued.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class NonOrderedHdDataReader : IHdDataReader, ILantariaDataReaderWithProgress, IResettableWatchdogTimerReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria");

        private readonly IEnumerable<IHdPackageAccess> _packageAccesses;
        private readonly IFilesLocker<DataLockIdentifier> _filesLocker;
        private readonly IFilesArchive _filesArchive;

        private readonly IEnumerable<IDataEntity> _dataEntitiesToReadFromFiles;
        /// <summary>
        /// FIFO buffer of items still to be returned: source items that were requested themselves,
        /// plus items derived for dependant entities. TryRead always empties this buffer before
        /// reading from a sub-reader.
        /// </summary>
        private readonly List<ILantariaDataItem> _itemsCreatedForDependantDataEntities = new List<ILantariaDataItem>();
        /// <summary>
        /// Accumulates counts per entity over every sub-reader that has finished. It is published
        /// through DecimationInformation only once TryRead returns false.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, DecimationInformation> _decimationInformations = new Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>();
        private readonly FileArchiveStreamMode _streamMode;
        /// <summary>
        /// Starts true so that the first access to CurrentSubDataReader dequeues and builds the
        /// first reader.
        /// </summary>
        private bool _loadNextReader = true;

        /// <summary>
        /// Maps a source entity identifier to the dependant entities built from its items. The flag
        /// tells whether the source entity was itself requested in the filter, so its own items
        /// must also be returned. The second constructor never sets this field, so it stays null
        /// there.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, Tuple<IDependantDataEntity[], bool>> _dependantDataEntitiesBySourceDataEntityIdentifier;
        private IHdDataFilesReader _currentSubDataFilesReader;
        /// <summary>
        /// Factories are queued instead of readers, so files and locks are only opened when a
        /// reader's turn comes. A factory returns null when no reader could be built for its
        /// entity.
        /// </summary>
        private readonly Queue<Func<IHdDataFilesReader>> _subReaderGetter = new Queue<Func<IHdDataFilesReader>>();

        private IHdDataFilesReader CurrentSubDataReader
        {
            get
            {
                // Only advances when the previous reader has been marked finished. Otherwise
                // repeated reads of the property return the same reader.
                if (_loadNextReader)
                {
                    _loadNextReader = false;
                    _currentSubDataFilesReader = null;
                    // Skips factories that return null. When the queue runs dry without a reader,
                    // the property yields null, which ends the loops in TryRead and Dispose.
                    while (_subReaderGetter.Count > 0)
                    {
                        _currentSubDataFilesReader = _subReaderGetter.Dequeue()();
                        if (_currentSubDataFilesReader is not null)
                        {
                            return _currentSubDataFilesReader;
                        }
                    }
                }
                return _currentSubDataFilesReader;
            }
        }
        private int _currentProgress = 0;
        /// <summary>
        /// Total number of factories queued. It is the denominator for SetProgress.
        /// </summary>
        private int _numberOfSubReader;

        public event EventHandler<ILantariaDataReaderWithProgress, ProgressChangedEventArgs>? ProgressChanged;

        /// <summary>
        /// Stays unset until TryRead has returned false after exhausting every sub-reader.
        /// </summary>
        public IEnumerable<DecimationInformation> DecimationInformation { get; private set; }

        public NonOrderedHdDataReader(IEnumerable<IHdPackageAccess> packageAccesses,
            IFilesLocker<DataLockIdentifier> filesLocker,
            DataEntityCacheGroup dataEntityCacheGroup,
            DataFilter filter,
            bool headerOnly,
            IFilesArchive filesArchive,
            IHdDataFilesMapping dataFilesMapping,
            FileArchiveStreamMode streamMode = FileArchiveStreamMode.MemoryStream)
        {
            if (dataEntityCacheGroup is null)
            {
                throw new ArgumentNullException("dataEntityCacheGroup");
            }
            
            if (filter is null)
            {
                throw new ArgumentNullException("filter");
            }

            if (dataFilesMapping is null)
            {
                throw new ArgumentNullException("dataFilesMapping");
            }

            _packageAccesses = packageAccesses ?? throw new ArgumentNullException("packageAccesses");
            _filesLocker = filesLocker;
            _filesArchive = filesArchive ?? throw new ArgumentNullException("filesArchive");
            _streamMode = streamMode;

            // Filter identifiers that cannot be resolved give null entities, which are dropped
            // here.
            var filterDataEntities = filter.EntityIdentifiers.Select(i => GetDataEntity(dataEntityCacheGroup, i)).Where(i => i is not null).ToArray();
            var dependantDataEntities = filterDataEntities.OfType<IDependantDataEntity>().ToArray();

            // Groups dependant entities under the identifier of their source. The flag is true
            // when the source entity is itself among the requested entities. For example, if only
            // a dependant D of source S is requested, S maps to ([D], false), so S's items are
            // used to build D's items but are not returned.
            _dependantDataEntitiesBySourceDataEntityIdentifier = dependantDataEntities.GroupBy(e => e.SourceDataEntity.Identifier).ToDictionary(e => e.Key, e => new Tuple<IDependantDataEntity[], bool>(e.ToArray(), filterDataEntities.Any(de => object.Equals(de.Identifier, e.Key))));
            // Dependant entities are never read from files. Their sources are read instead, even
            // when a source was not requested. Distinct ensures a source shared by several
            // dependants gets only one sub-reader.
            _dataEntitiesToReadFromFiles = filterDataEntities.Union(dependantDataEntities.Select(e => e.SourceDataEntity)).Distinct().Where(e => e is not IDependantDataEntity).ToArray();

            InitializeSubDataReaders(filter, headerOnly, dataEntityCacheGroup, dataFilesMapping);
        }

        /// <summary>
        /// Reads a single entity from explicit file mappings, with no filter constraints or time
        /// ranges and no dependant-entity handling.
        /// </summary>
        public NonOrderedHdDataReader(IEnumerable<IHdPackageAccess> packageAccesses,
            IFilesLocker<DataLockIdentifier> filesLocker,
            IDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<IHdFileMapping> fileMappings,
            bool headerOnly,
            IFilesArchive filesArchive,
            FileArchiveStreamMode streamMode = FileArchiveStreamMode.MemoryStream)
        {
            if (dataEntity is null)
            {
                throw new ArgumentNullException("dataEntity");
            }

            _packageAccesses = packageAccesses ?? throw new ArgumentNullException("packageAccesses");
            _filesLocker = filesLocker;
            _filesArchive = filesArchive ?? throw new ArgumentNullException("filesArchive");

            InitializeSubDataReaders(dataEntity, dataEntityCacheGroup, headerOnly, fileMappings, streamMode);
        }


        public bool TryRead(out ILantariaDataItem dataItem)
        {
            // Items buffered by an earlier call are returned first, in the order they were added.
            dataItem = _itemsCreatedForDependantDataEntities.FirstOrDefault();
            if (dataItem is not null)
            {
                _itemsCreatedForDependantDataEntities.Remove(dataItem);
                return true;
            }
            else
            {
                while (CurrentSubDataReader is not null)
                {
                    // Once a reader is loaded it stays current until _loadNextReader is set again,
                    // so this and the later Dispose call refer to the same reader.
                    var subDataReader = CurrentSubDataReader;
                    if (subDataReader.TryRead(out dataItem))
                    {
                        SetProgress();
                        if(_dependantDataEntitiesBySourceDataEntityIdentifier is not null 
                           && _dependantDataEntitiesBySourceDataEntityIdentifier.TryGetValue(dataItem.EntityIdentifier, out var dependantDataEntityElements)) 
                        {
                            // The source item is buffered ahead of its derived items, so the
                            // caller receives it first.
                            if (dependantDataEntityElements.Item2)
                            {
                                _itemsCreatedForDependantDataEntities.Add(dataItem);
                            }

                            //create a new item for each dependant data entity
                            foreach (var dependantDataEntity in dependantDataEntityElements.Item1)
                            {
                                // A dependant entity may decline to create an item from a given
                                // source item. In that case nothing is buffered for it.
                                if (dependantDataEntity.TryCreateItem(dataItem, out var newItem))
                                {
                                    _itemsCreatedForDependantDataEntities.Add(newItem);
                                }
                            }

                            dataItem = _itemsCreatedForDependantDataEntities.FirstOrDefault();
                            // Can be null when the source was not requested and no dependant
                            // produced an item. The outer loop then simply reads the next item.
                            if (dataItem is not null)
                            {
                                _itemsCreatedForDependantDataEntities.Remove(dataItem);
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                        
                    }
                    else
                    {
                        // This sub-reader is exhausted: its counts are recorded before it is
                        // disposed and the next factory is scheduled.
                        _logger.Debug("Loading subReader {0} has read: {1}/{2} items.", subDataReader, subDataReader.NumberOfReadItems, subDataReader.NumberOfAvailableItems);
                        UpdateDecimationInformation(subDataReader.DataEntity.Identifier, subDataReader);
                        if (_dependantDataEntitiesBySourceDataEntityIdentifier is not null
                           && _dependantDataEntitiesBySourceDataEntityIdentifier.TryGetValue(subDataReader.DataEntity.Identifier, out var dependantDataEntityElements))
                        {
                            // Dependant entities get the counts of their source's reader, since
                            // their items come from it.
                            dependantDataEntityElements.Item1.ForEach(e => UpdateDecimationInformation(e.Identifier, subDataReader));
                        }

                        CurrentSubDataReader.Dispose();
                        _loadNextReader = true;
                    }
                }
            }

            // Only reached when no sub-reader is left, so the published decimation information
            // covers all entities that were read.
            DecimationInformation = _decimationInformations.Values.ToArray();
            dataItem = null;
            return false;
        }
        
        /// <summary>
        /// Walks through the current reader and every remaining factory. Each queued factory is
        /// invoked and its reader disposed, and a failure to dispose is logged rather than stopping
        /// the loop.
        /// </summary>
        public void Dispose()
        {
            while (CurrentSubDataReader is not null)
            {
                try
                {
                    CurrentSubDataReader?.Dispose();
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Failed to dispose subDataReader.");
                }
                _loadNextReader = true;
            }
        }

        /// <summary>
        /// Looks the entity up by Id in the active configuration. When the requested SubId differs
        /// from the resolved entity's SubId, the matching sub-entity is taken instead. A failed
        /// lookup is logged, and the constructor drops the null result.
        /// </summary>
        private IDataEntity GetDataEntity(DataEntityCacheGroup dataEntityCacheGroup, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            if (dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataEntityIdentifier.Id, out var dataEntity, out _))
            {
                if (dataEntityIdentifier.SubId != dataEntity.Identifier.SubId)
                {
                    dataEntity = dataEntity.GetSubDataEntity<IDataEntity>(dataEntityIdentifier.SubId);
                }
            }
            else
            {
                _logger.Error("Unknown data entity id in filter.");
            }

            return dataEntity;
        }
        
        private void InitializeSubDataReaders(DataFilter filter, 
            bool headerOnly, 
            DataEntityCacheGroup dataEntityCacheGroup, 
            IHdDataFilesMapping dataFilesMapping)
        {
            // Absolute and relative time constraints are left out here because they are already
            // expressed through the time ranges obtained from the filter.
            var remainingConstraint = 
                filter.Constraints.Except(filter.Constraints.OfType<AbsoluteTimeConstraint>()).Except(filter.Constraints.OfType<RelativeTimeConstraint>());
            filter.TryGetDataFilterTimeRanges(out var timeRanges);

            foreach (var dataEntity in _dataEntitiesToReadFromFiles)
            {
                // An entity without its own constraints gets a new list, which is stored back into
                // the filter. That list is then filled with the constraints of the entity's
                // dependants, so those dependants' restrictions apply to the source's reader.
                if (!filter.DataEntityConstraints.TryGetValue(dataEntity.Identifier, out var dataEntityConstraints))
                {
                    dataEntityConstraints = new List<IDataFilterConstraint>();
                    filter.DataEntityConstraints[dataEntity.Identifier] = dataEntityConstraints;

                    if (_dependantDataEntitiesBySourceDataEntityIdentifier.TryGetValue(dataEntity.Identifier, out var dependantDataEntities))
                    {
                        foreach (var dependantDataEntity in dependantDataEntities.Item1)
                        {
                            if (filter.DataEntityConstraints.ContainsKey(dependantDataEntity.Identifier))
                            {
                                foreach (var dependantDataEntityConstraints in filter.DataEntityConstraints[dependantDataEntity.Identifier])
                                {
                                    dataEntityConstraints.Add(dependantDataEntityConstraints);
                                }
                            }
                        }
                    }
                }

                var constraints = new List<IDataFilterConstraint>();

                foreach (var constraint in dataEntityConstraints)
                {
                    bool constraintHandled = false;

                    //special case for Decimation2DConstraint with IDecimation2DExternalDimension
                    if (constraint is Decimation2DConstraint decimationConstraint)
                    {
                        // A 2D decimation with an external dimension needs a reader for the
                        // external entity. It is replaced by a wrapper that carries that reader.
                        if (decimationConstraint.Dimension1 is IDecimation2DExternalDimension ||
                           decimationConstraint.Dimension2 is IDecimation2DExternalDimension)
                        {
                            // Dimension1 is preferred when both dimensions are external.
                            var externalDimension = decimationConstraint.Dimension1 is IDecimation2DExternalDimension dimension ? dimension : (IDecimation2DExternalDimension)decimationConstraint.Dimension2;
                            if (dataEntityCacheGroup.TryGetEntityFromActiveConfiguration(externalDimension.ExternalDataEntityId, out var externalDataEntity, out var _)
                                && TryGetSubDataReader(externalDataEntity, dataEntityCacheGroup, timeRanges, null, headerOnly, dataFilesMapping, out var readerForExternal))
                            {
                                // If the external entity or its reader cannot be resolved, the
                                // constraint is dropped for this entity, because constraintHandled
                                // is still set below.
                                constraints.Add(new Decimation2DConstraintWithExternalReader((Decimation2DConstraint)constraint, readerForExternal));
                            }
                            //remove constraint from remaining constraints. This constraint will not be added twice
                            constraintHandled = true;
                        }
                    }

                    if (!constraintHandled)
                    {
                        constraints.Add(constraint);
                    }
                }

                // Filter-wide constraints are added for every entity. Only one
                // PrioritizationConstraint is kept per entity, so one already taken from the
                // entity's own constraints wins.
                foreach (var constraint in remainingConstraint)
                {
                    bool skip = false;

                    //check if a constraint of this type is already added or not
                    //case of top time constraint added several time: for each hd entity, test if a constraint is already stored if yes: skip
                    if (constraint is PrioritizationConstraint)
                    {
                        if (constraints.OfType<PrioritizationConstraint>().Any())
                        {
                            skip = true;                            
                        }
                    }

                    if(!skip) 
                    {
                        constraints.Add(constraint);
                    }
                }

                List<TimeRange> filterTimeRanges = new List<TimeRange>();
                IEnumerable<TimeRange>? entityTimeRanges = timeRanges;
                //Enhance time range with time constraint
                foreach (var tr in constraints.OfType<DateTimePrioritizationConstraint>())
                {
                    // A prioritization constraint with at least one bound becomes a time range,
                    // and a missing bound is left open at DateTime.MinValue or DateTime.MaxValue.
                    // For example, a start of 08:00 and no end gives [08:00, DateTime.MaxValue].
                    if (tr.RangeStart is not null || tr.RangeEnd is not null)
                    {
                        TimeRange requestedRange = new TimeRange(DateTime.MinValue, DateTime.MaxValue);

                        if (tr.RangeStart is not null)
                        {
                            requestedRange.Min = tr.RangeStart.Value;
                        }

                        if (tr.RangeEnd is not null)
                        {
                            requestedRange.Max = tr.RangeEnd.Value;
                        }

                        filterTimeRanges.Add(requestedRange);
                    }
                }

                var datetimeRangeDecimation = constraints.OfType<Decimation2DConstraint>();
                if (datetimeRangeDecimation.Any()) 
                {
                    // When every decimation uses time on Dimension1, one range spanning all their
                    // ranges is added. For example, [10:00, 11:00] and [10:30, 12:00] give [10:00,
                    // 12:00].
                    if (datetimeRangeDecimation.All(c => object.Equals(c.Dimension1.DimensionRangeInformation.DimensionIdentifier, DimensionIdentifier.Time))) 
                    {
                        filterTimeRanges.Add(new TimeRange(datetimeRangeDecimation.Select(d =>
                                                  ((DimensionRangeInformationTime)d.Dimension1.DimensionRangeInformation).Range.Min).Min(),
                                                          datetimeRangeDecimation.Select(d =>
                                                  ((DimensionRangeInformationTime)d.Dimension1.DimensionRangeInformation).Range.Max).Max()));
                    }
                    if (datetimeRangeDecimation.All(c => object.Equals(c.Dimension2.DimensionRangeInformation.DimensionIdentifier, DimensionIdentifier.Time)))
                    {
                        filterTimeRanges.Add(new TimeRange(datetimeRangeDecimation.Select(d =>
                                                  ((DimensionRangeInformationTime)d.Dimension2.DimensionRangeInformation).Range.Min).Min(),
                                                          datetimeRangeDecimation.Select(d =>
                                                  ((DimensionRangeInformationTime)d.Dimension2.DimensionRangeInformation).Range.Max).Max()));
                    }
                }

                // Ranges derived from constraints replace the filter's own time ranges for this
                // entity instead of being merged with them.
                if (filterTimeRanges.Any()) 
                {
                    entityTimeRanges = filterTimeRanges;
                }


                List<TimeRange> prioritizationTimeRanges = new List<TimeRange>();
                //Enhance time range with time constraint
                foreach (var tr in constraints.OfType<DateTimePrioritizationConstraint>())
                {
                    if (tr.RangeStart is not null || tr.RangeEnd is not null) 
                    {
                        TimeRange requestedRange = new TimeRange(DateTime.MinValue, DateTime.MaxValue);

                        if (tr.RangeStart is not null)
                        {
                            requestedRange.Min = tr.RangeStart.Value;
                        }

                        if (tr.RangeEnd is not null)
                        {
                            requestedRange.Max = tr.RangeEnd.Value;
                        }

                        prioritizationTimeRanges.Add(requestedRange);
                    }
                }

                if (prioritizationTimeRanges.Any())
                {
                    // The prioritization ranges are merged into whatever ranges were chosen above
                    // with Union.
                    entityTimeRanges = entityTimeRanges is not null ? entityTimeRanges.Union(prioritizationTimeRanges) : prioritizationTimeRanges;
                }

                // Materialised to an array so the factory below captures a fixed set of ranges.
                // Null means the reader gets no time restriction.
                var timeRangeToConsider = entityTimeRanges is not null ? entityTimeRanges.ToArray() : null;
                // The factory captures this iteration's entity, constraints and ranges. Nothing is
                // opened until the factory is dequeued in CurrentSubDataReader.
                _subReaderGetter.Enqueue(() => TryGetSubDataReader(dataEntity, dataEntityCacheGroup, timeRangeToConsider, constraints, headerOnly, dataFilesMapping, out var result) ? result : null);
                _numberOfSubReader = _subReaderGetter.Count;
            }
        }

        private void InitializeSubDataReaders(IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, bool headerOnly, IEnumerable<IHdFileMapping> dataFilesMappings, FileArchiveStreamMode streamMode)
        {
            // The lock is created inside the factory, so it is only taken when this reader's turn
            // comes.
            _subReaderGetter.Enqueue(() => TryCreateDataFileReader(dataEntity, dataEntityCacheGroup, _filesLocker?.CreateLock(new DataLockIdentifier(dataEntity.Id)), dataFilesMappings, headerOnly, null, null, streamMode, out var result) ? result : null);
            _numberOfSubReader = _subReaderGetter.Count;
        }

        /// <summary>
        /// Succeeds only when the mapping knows files for the entity's Id and a reader could be
        /// built. Otherwise dataFileReader is null.
        /// </summary>
        private bool TryGetSubDataReader(IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> constraintTimeRanges, List<IDataFilterConstraint>? constraints, bool headerOnly, IHdDataFilesMapping dataFilesMapping, out IHdDataFilesReader? dataFileReader)
        {
            if (dataFilesMapping.TryGetFilesMappingsByEntity(dataEntity.Id, out IEnumerable<IHdFileMapping> fileMappings))
            {
                // The lock is created before the reader and handed to it. _filesLocker may be
                // null, in which case no lock is passed.
                if (TryCreateDataFileReader(dataEntity, dataEntityCacheGroup, _filesLocker?.CreateLock(new DataLockIdentifier(dataEntity.Id)), fileMappings, headerOnly, constraintTimeRanges, constraints, _streamMode, out dataFileReader))
                {
                    return true;
                }
            }

            dataFileReader = null;
            return false;
        }

        private bool TryCreateDataFileReader(IDataEntity dataEntity, 
            DataEntityCacheGroup dataEntityCacheGroup,
            IFilesLock filesLock,
            IEnumerable<IHdFileMapping> fileMappings,
            bool headerOnly,
            IEnumerable<TimeRange>? timeRanges,
            IEnumerable<IDataFilterConstraint>? filterConstraint,
            FileArchiveStreamMode streamMode,
            out IHdDataFilesReader? dataFileReader)
        {
            // Both checks throw rather than returning false, so a factory can propagate an
            // exception out of CurrentSubDataReader.
            if (!fileMappings.Any())
            {
                throw new ArgumentException("File mapping cannot be empty.", "fileMapping");
            }

            Guid fileTypeIdentifier = fileMappings.First().FileTypeIdentifier;
            if (fileMappings.Any(m => !object.Equals(m.FileTypeIdentifier, fileTypeIdentifier)))
            {
                throw new ArgumentException("All file mapping must share the same file type identifier. It is not possible to mix different type of file.", "fileMapping");
            }

            // The package access is picked by matching the entity's package. With no match, or no
            // file definitions for the entity's data type, the method returns false.
            IHdPackageAccess? hdPackageAccess = _packageAccesses.FirstOrDefault(a => a.Package.Equals(dataEntity.Package));

            if (hdPackageAccess is not null && hdPackageAccess.AvailableDataFilesDefinitionByDataType.TryGetValue(dataEntity.DataType, out var dataFileDefinitions))
            {
                // SingleOrDefault throws if more than one definition claims to support the entity.
                var fileDefinition = dataFileDefinitions.SingleOrDefault(d => d.IsSupported(dataEntity));
                if (fileDefinition is not null)
                {
                    // The builder is chosen by file type and data type. A null constraint list is
                    // passed on as an empty array.
                    dataFileReader = hdPackageAccess.GetFileReaderBuilder(fileTypeIdentifier, dataEntity.DataType).CreateReader(fileMappings,
                        _filesArchive,
                        filesLock,
                        fileDefinition.CurrentVersionInfo.FileHeaderInformation,
                        dataEntity,
                        dataEntityCacheGroup,
                        timeRanges,
                        headerOnly,
                        streamMode,
                        filterConstraint?.ToArray() ?? new IDataFilterConstraint[] { });
                    return true;
                }
            }

            dataFileReader = null;
            return false;
        }
        
        /// <summary>
        /// Counts add up across readers that share an identifier, and the limit flag stays set once
        /// any reader reached its block limit. For example, readers reporting 500 of 2000 and then
        /// 300 of 300 items give a decimated count of 800 and an undecimated count of 2300.
        /// </summary>
        private void UpdateDecimationInformation(ILantariaDataEntityIdentifier dataEntityIdentifier, IHdDataFilesReader subDataReader)
        {
            if (!_decimationInformations.TryGetValue(dataEntityIdentifier, out var information))
            {
                information = new DecimationInformation(dataEntityIdentifier, 0, 0, false);
                _decimationInformations.Add(dataEntityIdentifier, information);
            }
            information.DecimatedCount += (int)subDataReader.NumberOfReadItems;
            information.UndecimatedCount += (int)subDataReader.NumberOfAvailableItems;
            information.MaximumNumberOfItemsReached |= subDataReader.MaximumNumberOfBlockReached;
        }

        public void ResetWatchdogTimer()
        {
            // Uses the field rather than the property so that resetting the watchdog never loads
            // the next reader.
            _currentSubDataFilesReader?.ResetWatchdogTimer();
        }

        private void SetProgress()
        {
            // Measures the share of factories already dequeued, so the current reader counts as
            // done while it is still being read. For example, with 4 factories and 2 still queued,
            // (4 - 2) * 100 / 4 = 50. It is only called after a successful read, so at least one
            // factory existed and the divisor is not zero.
            var progressPercentage = (_numberOfSubReader - _subReaderGetter.Count) * 100 / _numberOfSubReader;
            // The event is raised only when the integer percentage changes, not on every item
            // read.
            if (progressPercentage != _currentProgress)
            {
                _currentProgress = progressPercentage;
                NotifyProgressChanged(_currentProgress);
            }
        }
        private void NotifyProgressChanged(int progressPercentage)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(progressPercentage, null));
        }
    }
}
