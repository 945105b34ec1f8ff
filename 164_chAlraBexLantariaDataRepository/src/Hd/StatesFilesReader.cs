/*
 * Reads rows from state files and turns each row into a state item that links a cached state
 * entity, a state value and the row's begin and end times. The constructor resolves the requested
 * state identifiers through the cache group once and groups them by parent configuration. The
 * parser then matches each row's state id against that selection, or, when no selection was given,
 * against the active configuration with a fallback to the row's revision. Rows can also be
 * narrowed by an optional state-values constraint taken from the filter constraints.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal class StatesFilesReader : HdFilesReader<ILantariaStateItem>, IHdStatesFilesReader
{
    private readonly IEnumerable<ILantariaStateValue> _stateValuesToLoad;
    private readonly StateEntityCacheGroup _stateEntityCacheGroup;
    private readonly DateTime _timeStampEndForOpenStates;
    /// <summary>
    /// Null when no states to retrieve were given, which lets every resolvable state through.
    /// Otherwise it is keyed by parent configuration, then by state id.
    /// </summary>
    private readonly Dictionary<LantariaConfigurationIdentifier, Dictionary<Guid, ILantariaStateEntity>> _statesToRetrieveById;
    private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Hd.StatesFilesReader");

    protected override int RowSize => HdStatesFile.RowSize;

    /// <summary>
    /// Rows carry both timestamps, which matches the single-timestamp parse overload throwing
    /// NotSupportedException.
    /// </summary>
    protected override bool HasBeginAndEndTimestamps => true;

    protected override int HeaderSizeInBytes { get; } = HdFileHeaderInformationProvider.StatesFileHeaderInformation.HeaderSize;

    public StatesFilesReader(IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve, StateEntityCacheGroup stateEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IEnumerable<TimeRange> timeRanges, DateTime timeStampEndForOpenStates, params IStatesFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray())
    {
        _stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException(nameof (stateEntityCacheGroup));
        _timeStampEndForOpenStates = timeStampEndForOpenStates;
        var constraint = filterConstraints.OfType<StateValuesConstraint>().FirstOrDefault();
        // Null when no StateValuesConstraint is passed, which turns off value filtering in the
        // parser. Only the first such constraint is used.
        _stateValuesToLoad = constraint?.StateValues;

        if (statesToRetrieve != null)
        {
            _statesToRetrieveById = new Dictionary<LantariaConfigurationIdentifier, Dictionary<Guid, ILantariaStateEntity>>();
            foreach (ILantariaStateEntityIdentifier lantariaStateEntityIdentifier in statesToRetrieve)
            {
                // The cache maps id and revision to the entity and reports its parent
                // configuration, which becomes the outer key.
                var stateEntity = _stateEntityCacheGroup.GetEntity(lantariaStateEntityIdentifier.Id, lantariaStateEntityIdentifier.Revision, out LantariaConfigurationIdentifier parentConfigurationIdentifier);
                if (stateEntity != null)
                {
                    if (!_statesToRetrieveById.TryGetValue(parentConfigurationIdentifier, out var entityById))
                    {
                        entityById = new Dictionary<Guid, ILantariaStateEntity>();
                        _statesToRetrieveById.Add(parentConfigurationIdentifier, entityById);
                    }

                    // The indexer is used rather than Add, so a duplicate identifier overwrites
                    // the earlier entry instead of throwing.
                    entityById[lantariaStateEntityIdentifier.Id] = stateEntity;
                }
                else
                    _logger.Warning($"The state to retrieve {lantariaStateEntityIdentifier} was not found in the cache group and will be skipped");
            }
        }
    }

    protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime timestamp, int revision, out ILantariaStateItem item, out bool isFiltered) => throw new NotSupportedException();

    protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader, DateTime beginTimestamp, DateTime endTimestamp, int revision, out ILantariaStateItem item, out bool isFiltered)
    {
        item = null;
        isFiltered = false;

        if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid stateId))
        {
            _logger.Error("Error while reading state id, skipping item");
            return false;
        }

        // With a selection, a state is kept only if its parent configuration at this revision and
        // its id were registered in the constructor; otherwise stateEntity stays null.
        ILantariaStateEntity stateEntity = null;

        if (_statesToRetrieveById == null)
        {
            _stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(stateId, out stateEntity, out _);

            if (stateEntity == null)
                stateEntity = _stateEntityCacheGroup.GetEntity(stateId, revision, out _);
        }
        else if (_stateEntityCacheGroup.GetEntity(stateId, revision, out LantariaConfigurationIdentifier parentConfigurationIdentifier) is not null && _statesToRetrieveById.TryGetValue(parentConfigurationIdentifier, out Dictionary<Guid, ILantariaStateEntity> entityById))
            entityById.TryGetValue(stateId, out stateEntity);

        // A row for an unwanted state still holds its 16-byte value id, which is skipped in the
        // else branch so the stream stays aligned with the next row's fields.
        if (stateEntity != null)
        {
            if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid stateValueId))
            {
                _logger.Error("Error while reading state value id, skipping item");
                return false;
            }

            // Rows whose value is filtered out return true with a null item and isFiltered false.
            if (_stateValuesToLoad == null || _stateValuesToLoad.Any(s => s.Id.Equals(stateValueId)))
            {
                var stateValue = LantariaStateValueManager.Get(stateValueId);

                if (stateValue != null)
                {
                    // Equal begin and end timestamps mark a state that is still open. For example,
                    // begin = end = 10:00 gives an item running from 10:00 to the end time
                    // supplied for open states, flagged as not closed.
                    item = endTimestamp.Equals(beginTimestamp)
                               ? new LantariaStateItem(stateEntity, stateValue, beginTimestamp, _timeStampEndForOpenStates, isClosed: false)
                               : new LantariaStateItem(stateEntity, stateValue, beginTimestamp, endTimestamp, isClosed: true);
                    isFiltered = true;
                }
                else
                    _logger.Error("The state value {0} could not be found in the LANTARIA StatesValueManager. The state value will be omitted", stateValueId);

            }
        }
        else
        {
            //Move the position after state value id
            binaryReader.BaseStream.Seek(16, SeekOrigin.Current);
        }

        // True means the row was consumed, even when no item was produced. False is returned only
        // when an id cannot be read.
        return true;
    }
}
