/*
 * Reads binary states files and turns their rows into state items, or counts them or checks
 * whether any exist without building items. Each row carries a begin and an end timestamp followed
 * by three 16-byte Guids: configuration node id, definition id and state value id.
 * HdStatesFilesReaderV3_0 resolves each row to a state entity through the StateEntityCacheGroup,
 * optionally keeps only the requested states and state values, and builds open or closed items.
 * HdStatesFilesReaderCounter walks the same rows through its base reader's cursor, applying the
 * time ranges, the state filter and the state value filter, and only counts matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.StatesAccess.FilesAccess;
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using Resources = ch.AlraBex.Lantaria.DataRepository.Hd.Properties.Resources;
/// <summary>
/// Builds one ILantariaStateItem per matching row; the base HdFilesReader drives the file walk and
/// calls TryParseAndFilter once per row.
/// </summary>
internal class HdStatesFilesReaderV3_0 : HdFilesReader<ILantariaStateItem>, IHdStatesFilesReader, IStatesReader
{
#region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(Resources.StatesFilesReaderLoggerName);

    /// <summary>
    /// Null means no StateValuesConstraint was given, so every state value is accepted.
    /// </summary>
    private readonly IEnumerable<ILantariaStateValue> _stateValuesToLoad;
    private readonly StateEntityCacheGroup _stateEntityCacheGroup;
    /// <summary>
    /// End time given to items whose row has equal begin and end timestamps, meaning the state is
    /// still open.
    /// </summary>
    private readonly DateTime _timeStampEndForOpenStates;
    /// <summary>
    /// Configuration identifier, then configuration node id, then definition id, then the resolved
    /// entity. It stays null when no states were requested, and then every state found in the cache
    /// is read.
    /// </summary>
    private readonly Dictionary<LantariaConfigurationIdentifier, Dictionary<Guid, Dictionary<Guid, ILantariaStateEntity>>>
        _statesToRetrieveByConfigurationNodeIdAndDefinitionId;

#endregion

    #region Properties

    protected override int RowSize =>
        HdStatesFile.RowSize;

    protected override int HeaderSizeInBytes
    {
        get;
    } = HdFileHeaderInformationProvider.StatesFileHeaderInformation.HeaderSize;

    /// <summary>
    /// True makes the begin/end overload of TryParseAndFilter the one that is used; the
    /// single-timestamp overload throws.
    /// </summary>
    protected override bool HasBeginAndEndTimestamps =>
        true;

#endregion

    #region Constructor

    public HdStatesFilesReaderV3_0(
        IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
        StateEntityCacheGroup stateEntityCacheGroup,
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IEnumerable<TimeRange> timeRanges,
        DateTime timeStampEndForOpenStates,
        params IStatesFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray())
    {
        _stateEntityCacheGroup = stateEntityCacheGroup
                                 ?? throw new ArgumentNullException(nameof(stateEntityCacheGroup));
        _timeStampEndForOpenStates = timeStampEndForOpenStates;

        // Only the first StateValuesConstraint counts; any further ones are ignored.
        StateValuesConstraint stateValuesConstraint =
            filterConstraints.OfType<StateValuesConstraint>().FirstOrDefault();
        _stateValuesToLoad = stateValuesConstraint?.StateValues;
        if (statesToRetrieve != null)
        {
            _statesToRetrieveByConfigurationNodeIdAndDefinitionId = new Dictionary<LantariaConfigurationIdentifier,
                    Dictionary<Guid, Dictionary<Guid, ILantariaStateEntity>>>();
            foreach (var stateEntityIdentifier in statesToRetrieve)
            {
                // Each requested identifier is resolved at its own revision, which also yields the
                // configuration identifier used as the outer key.
                ILantariaStateEntity state = _stateEntityCacheGroup.GetEntity(
                    stateEntityIdentifier.DefinitionId,
                    stateEntityIdentifier.ConfigurationNodeId,
                    stateEntityIdentifier.ConfigurationNodeRevision,
                    out LantariaConfigurationIdentifier configurationId);

                if (state != null)
                {
                    if (!_statesToRetrieveByConfigurationNodeIdAndDefinitionId
                        .TryGetValue(configurationId, out var configurationNodeDictionary))
                    {
                        configurationNodeDictionary = new Dictionary<Guid, Dictionary<Guid, ILantariaStateEntity>>();
                        _statesToRetrieveByConfigurationNodeIdAndDefinitionId.Add(configurationId,
                            configurationNodeDictionary);
                    }

                    if (!configurationNodeDictionary.TryGetValue(stateEntityIdentifier.ConfigurationNodeId,
                                out var definitionsDictionary))
                    {
                        definitionsDictionary = new Dictionary<Guid, ILantariaStateEntity>();
                        configurationNodeDictionary.Add(stateEntityIdentifier.ConfigurationNodeId, definitionsDictionary);
                    }

                    // Repeated identifiers overwrite the same slot, so duplicates collapse to one
                    // entry.
                    definitionsDictionary[stateEntityIdentifier.DefinitionId] = state;
                }
                else
                {
                    // Identifiers the cache cannot resolve are logged and left out, so rows for
                    // them are later skipped.
                    _logger.Warning(string.Format(Resources.StateEntityNotFoundWarning, stateEntityIdentifier));
                }
            }
        }
    }

#endregion

    #region Implementation of overrides

    protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader,
        DateTime timestamp, int revision, out ILantariaStateItem item, out bool isFiltered)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Returns false only when a Guid cannot be read. A skipped row returns true with a null item
    /// and isFiltered false. A kept row returns true with the item set and isFiltered true.
    /// </summary>
    protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeBinaryReader,
        DateTime beginTimestamp, DateTime endTimestamp, int revision, out ILantariaStateItem item, out bool isFiltered)
    {
        item = null;
        isFiltered = false;

        if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid configurationNodeId))
        {
            _logger.Error(Resources.ConfigurationNodeIdReadError, Array.Empty<object>());
            return false;
        }

        if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid definitionId))
        {
            _logger.Error(Resources.DefinitionIdReadError, Array.Empty<object>());
            return false;
        }

        ILantariaStateEntity state = null;

        // Unfiltered mode: the active configuration is tried first, then the revision stored in
        // the file.
        if (_statesToRetrieveByConfigurationNodeIdAndDefinitionId == null)
        {
            _stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(definitionId,
                configurationNodeId,
                out state,
                out _);

            if (state == null)
            {
                state = _stateEntityCacheGroup.GetEntity(
                                definitionId,
                                configurationNodeId,
                                revision,
                                out _);
            }
        }
        else
        {
            // Filtered mode: the row's revision fixes the configuration identifier, and the row is
            // kept only if that configuration, node and definition were all requested at
            // construction.
            if (_stateEntityCacheGroup.GetEntity(
                        definitionId,
                        configurationNodeId,
                        revision,
                        out LantariaConfigurationIdentifier configurationId) != null
                && _statesToRetrieveByConfigurationNodeIdAndDefinitionId.TryGetValue(
                    configurationId,
                    out var configurationIdDictionary)
                && configurationIdDictionary.TryGetValue(
                    configurationNodeId,
                    out var configurationNodeIdDictionary))
            {
                configurationNodeIdDictionary.TryGetValue(definitionId, out state);
            }
        }

        // When no entity was found, the state value id is not needed, but its 16 bytes must still
        // be passed over.
        if (state != null)
        {
            if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid stateValueId))
            {
                _logger.Error(Resources.StateValueIdReadError, Array.Empty<object>());
                return false;
            }

            // The state value id is read before this filter so the reader is always past the row,
            // even when the value is rejected.
            if (_stateValuesToLoad == null || _stateValuesToLoad.Any(s => s.Id.Equals(stateValueId)))
            {
                ILantariaStateValue stateValue = LantariaStateValueManager.Get(stateValueId);
                if (stateValue != null)
                {
                    // Example: begin 08:00 and end 08:00 gives an open item ending at
                    // _timeStampEndForOpenStates with flag false. Begin 08:00 and end 09:00 gives
                    // a closed item ending at 09:00 with flag true.
                    item = endTimestamp.Equals(beginTimestamp)
                        ? new LantariaStateItem(state, stateValue, beginTimestamp, _timeStampEndForOpenStates, false)
                        : new LantariaStateItem(state, stateValue, beginTimestamp, endTimestamp, true);
                    isFiltered = true;
                }
                else
                {
                    // An unknown state value id is only logged; the method still returns true with
                    // no item.
                    _logger.Error(Resources.StateValueNotFoundError, stateValueId);
                }
            }
        }
        else
        {
            // Keeps the stream aligned on the next row's start.
            binaryReader.BaseStream.Seek(16, SeekOrigin.Current); // Skip state value ID.
        }

        return true;
    }

#endregion
}

/// <summary>
/// Counts matching rows, or tests for any, without building items, reading the row fields directly
/// from CurrentBinaryReader.
/// </summary>
internal class HdStatesFilesReaderCounter : HdFilesReader, IHdStatesFilesReaderCounter
{
#region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(Resources.StatesFilesReaderCounterLoggerName);

    private readonly IEnumerable<ILantariaStateValue> _stateValuesToLoad;
    /// <summary>
    /// Keyed by configuration node id only, so the revision of a requested state plays no part
    /// here, unlike in HdStatesFilesReaderV3_0. Null means no state filter.
    /// </summary>
    private readonly Dictionary<Guid, IEnumerable<Guid>> _definitionIdsByConfigurationNodeId;
    /// <summary>
    /// Zero means no cap. It is set from a positive MostRecentConstraint or OldestConstraint count.
    /// </summary>
    private readonly int _maxNumberOfItemsToCount;

#endregion

    #region Properties

    protected override int RowSize =>
        HdStatesFile.RowSize;

    protected IEnumerable<IStatesFilterConstraint> FilterConstraints
    {
        get;
        private set;
    }

    /// <summary>
    /// Tells the base reader to read all data of the current file according to the time ranges.
    /// </summary>
    protected override bool ReadAllDataOfCurrentFileAccordingToTimeRanges =>
        true;

    #endregion

    #region Constructor

    public HdStatesFilesReaderCounter(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IEnumerable<TimeRange> timeRanges,
        IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
        params IStatesFilterConstraint[] filterConstraints)
        : base(filesArchive, filesLock, HdFileHeaderInformationProvider.StatesFileHeaderInformation, timeRanges, true,
            FileArchiveStreamMode.MemoryStream, fileMappings.ToArray())
    {
        FilterConstraints = filterConstraints;

        StateValuesConstraint stateValuesConstraint =
            filterConstraints.OfType<StateValuesConstraint>().FirstOrDefault();
        _stateValuesToLoad = stateValuesConstraint?.StateValues;
        // Example: identifiers (N1, D1), (N1, D2) and (N2, D3) give N1 → {D1, D2} and N2 → {D3}.
        _definitionIdsByConfigurationNodeId = statesToRetrieve?.GroupBy(s => s.ConfigurationNodeId).ToDictionary(
            s => s.Key,
            s => s.Select(i => i.DefinitionId));

        MostRecentConstraint mostRecentConstraint = filterConstraints.OfType<MostRecentConstraint>().FirstOrDefault();
        OldestConstraint oldestConstraint = filterConstraints.OfType<OldestConstraint>().FirstOrDefault();

        // A MostRecentConstraint and an OldestConstraint cannot be combined; that throws before
        // any reading.
        if (mostRecentConstraint != null && oldestConstraint != null)
        {
            throw new InvalidOperationException(Resources.MostRecentAndOldestConstraintsCombinedError);
        }

        // A count of zero or less in either constraint leaves the cap at zero, that is, unlimited.
        if (mostRecentConstraint != null && mostRecentConstraint.Count > 0)
        {
            _maxNumberOfItemsToCount = mostRecentConstraint.Count;
        }
        else if (oldestConstraint != null && oldestConstraint.Count > 0)
        {
            _maxNumberOfItemsToCount = oldestConstraint.Count;
        }
    }

#endregion

    #region Methods

    /// <summary>
    ///     Gets the number of items corresponding to the filter constraints. This method can be used instead of iterating over the items.
    /// </summary>
    /// <remarks>If <see cref="MostRecentConstraint" /> or <see cref="OldestConstraint" /> is used as constraint, the count will be limitted to this constraint.</remarks>
    /// <returns>The number of items corresponding to the filter constraints.</returns>
    public long Count()
    {
        // Stops at the first row where TryGoToNextDataToRead fails. After a failed field read, it
        // stops when TryMoveToNextRow cannot move on.
        long counter = 0;

        while (TryGoToNextDataToRead(out DateTime timestampBegin, out DateTime timestampEnd))
        {
            // A row that overlaps none of the time ranges is stepped over without reading its
            // Guids.
            if (TimeRanges.All(r => !r.IsTimeRangeOverlaping(timestampBegin, timestampEnd)))
            {
                if (TryMoveToNextRow(16)) // Skip to next row
                {
                    continue;
                }

                break;
            }

            // The tracked file position is moved forward by the rest of the row up front, because
            // the Guids below are read straight from CurrentBinaryReader without updating it.
            PositionInFile += RowSize - 16;

            // On a read error the row is logged and dropped. The value passed to TryMoveToNextRow
            // grows by 16 with each field the loop has tried: 32, 48, then 64.
            if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid configurationNodeId))
            {
                _logger.Error(string.Format(Resources.CountConfigurationNodeIdReadError, timestampBegin, timestampEnd),
                    Array.Empty<object>());
                if (TryMoveToNextRow(32))
                {
                    continue;
                }

                break;
            }

            if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid definitionId))
            {
                _logger.Error(string.Format(Resources.CountDefinitionIdReadError, timestampBegin, timestampEnd,
                    configurationNodeId), Array.Empty<object>());
                if (TryMoveToNextRow(48))
                {
                    continue;
                }

                break;
            }

            // Rows whose node or definition was not requested skip straight to the else branch,
            // where their state value id is stepped over.
            if (_definitionIdsByConfigurationNodeId == null
                || _definitionIdsByConfigurationNodeId.TryGetValue(configurationNodeId, out IEnumerable<Guid> definitionIds)
                && definitionIds.Contains(definitionId))
            {
                if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid stateValueId))
                {
                    _logger.Error(
                        string.Format(Resources.CountStateValueIdReadError, timestampBegin, timestampEnd, configurationNodeId),
                        Array.Empty<object>());
                    if (TryMoveToNextRow(64))
                    {
                        continue;
                    }

                    break;
                }

                // Example: with a MostRecentConstraint count of 3, the method returns 3 on the
                // third matching row, whatever follows. The cap only limits the number and does
                // not choose which rows count.
                if (_stateValuesToLoad == null || _stateValuesToLoad.Any(v => v.Id.Equals(stateValueId)))
                {
                    counter++;
                    // Stop counting when the max_number_of_items_to_count value is reached
                    if (_maxNumberOfItemsToCount > 0 && counter == _maxNumberOfItemsToCount)
                    {
                        return counter;
                    }
                }
            }
            else
            {
                // Skips the state value id so the stream is at the next row.
                CurrentBinaryReader.BaseStream.Seek(16, SeekOrigin.Current); // The state ID should not be read
            }
        }

        // Reached when the data runs out before any cap is hit, including the value 0 when nothing
        // matched.
        return counter;
    }

    /// <summary>
    ///     Returns true when there is items corresponding to the filter constraints.
    /// </summary>
    /// <returns>
    ///     <see langword="true" /> if there is items corresponding to the filter constraints; otherwise,
    ///     <see langword="false" />.
    /// </returns>
    public bool HasItems()
    {
        // Same walk as Count, but returns on the first matching row.
        while (TryGoToNextDataToRead(out DateTime timestampBegin, out DateTime timestampEnd))
        {
            if (TimeRanges.All(r => !r.IsTimeRangeOverlaping(timestampBegin, timestampEnd)))
            {
                if (TryMoveToNextRow(16)) // Skip to next row
                {
                    continue;
                }

                break;
            }

            PositionInFile += RowSize - 16;

            // Unlike in Count, failed node or definition id reads are only logged; the row still
            // goes through the filter below.
            if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid configurationNodeId))
            {
                _logger.Error(string.Format(Resources.HasItemsConfigurationNodeIdReadError, timestampBegin, timestampEnd),
                    Array.Empty<object>());
            }

            if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid definitionId))
            {
                _logger.Error(string.Format(Resources.HasItemsDefinitionIdReadError, timestampBegin,
                    timestampEnd, configurationNodeId), Array.Empty<object>());
            }

            // Accepts every row when no states were requested.
            if (_definitionIdsByConfigurationNodeId == null
                || _definitionIdsByConfigurationNodeId.TryGetValue(configurationNodeId, out IEnumerable<Guid> definitionIds)
                && definitionIds.Contains(definitionId))
            {
                if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid stateValueId))
                {
                    _logger.Error(
                        string.Format(Resources.HasItemsStateValueIdReadError, timestampBegin, timestampEnd, configurationNodeId),
                        Array.Empty<object>());
                    if (TryMoveToNextRow(48))
                    {
                        continue;
                    }

                    break;
                }

                // The first row passing both filters ends the search; no further rows are read.
                if (_stateValuesToLoad == null || _stateValuesToLoad.Any(v => v.Id.Equals(stateValueId)))
                {
                    return true;
                }
            }
            else
            {
                CurrentBinaryReader.BaseStream.Seek(16, SeekOrigin.Current); // The state ID should not be read
            }
        }

        // False once the data runs out without any matching row.
        return false;
    }

#endregion

    #region Implementation of overrides

    /// <summary>
    /// Reads the header only when the cursor is at the start of a file, and otherwise does nothing
    /// and reports success.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            if (HdStatesFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out HdStatesHeader _))
            {
                // Moves the tracked position past the header so the row reads start at the first
                // row.
                PositionInFile += HeaderSizeInBytes;
            }
            else
            {
                // A header that cannot be read is logged and returns false.
                _logger.Error(Resources.HeaderReadErrorPrefix + ReaderName + Resources.HeaderReadErrorSuffix, Array.Empty<object>());
                return false;
            }
        }

        return true;
    }

#endregion
}
}
