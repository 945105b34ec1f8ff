/*
 * Turns the fixed-size rows of a version-2 alarm events file into LantariaAlarmEventItem objects.
 * It can also apply an optional severity filter. The base HdEventsFilesReaderBase supplies the
 * timestamp, the acknowledgment timestamp and the entity for each row, then calls
 * TryParseAndFilter. That method reads the rest of the row through
 * HdAlarmEventsFileV2Reader.TryParseRow and tests severityLevelTo against the filter. When the row
 * points into the variable-size stream, it also fetches the comment strings and parameters from
 * there. The return value reports whether the row parsed; isFiltered reports whether an item was
 * produced.
 */
using System;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdAlarmEventsFileV2Parser : HdEventsFilesReaderBase
{
    /// <summary>
    /// The logger is named after HdAlarmEventsFileV2Reader, so row errors logged here appear under
    /// that reader's name.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdAlarmEventsFileV2Reader));

    /// <summary>
    /// Matches the "|" that HdAlarmEventsFileWriter uses to join parameters before writing them.
    /// </summary>
    private const           char   ARRAY_SEPARATOR = '|';

    // the peculiarity of the AlarmEvent file (in addition to the standard events file) parsing
    private const int NUMBER_OF_PARSED_BYTES = 18;

    /// <summary>
    /// Null when no SeverityConstraint was passed in; in that case every parsed row is kept.
    /// </summary>
    private readonly SeverityConstraint _severityConstraint;

    protected override int RowSize => HdAlarmEventsFileV2Reader.RowSize;

    /// <summary>
    /// Only the constraints that are also IFilterConstraint reach the base class. All of them pass,
    /// because the array is just converted.
    /// </summary>
    public HdAlarmEventsFileV2Parser(System.Collections.Generic.IEnumerable<IHdFileMapping> fileMappings,
                                   IFilesLock filesLock,
                                   IFilesArchive filesArchive,
                                   System.Collections.Generic.IEnumerable<TimeRange> timeRanges,
                                   System.Collections.Generic.IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve,
                                   EventEntityCacheGroup eventEntityCacheGroup,
                                   params IEventFilterConstraint[] filterConstraints) :
        base(eventsToRetrieve, eventEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray())
    {
        // Only the first SeverityConstraint counts; any further severity constraints have no
        // effect in this parser.
        _severityConstraint = FilterConstraints.OfType<SeverityConstraint>().FirstOrDefault();
    }

    protected override bool TryParseAndFilter(BinaryReader          binaryReader,
                                              BinaryReader          variableSizeDataBinaryReader,
                                              DateTime              timestamp,
                                              DateTime              acknowledgmentTimestamp,
                                              ILantariaEventEntity       eventEntity,
                                              out ILantariaEventItem     eventItem,
                                              out int               bytesRead,
                                              out bool              isFiltered)
    {
        // On a parse failure the row is logged, no item is returned, and bytesRead is set to -1 so
        // the caller can tell the failure apart from a row that was filtered out.
        if (!HdAlarmEventsFileV2Reader.TryParseRow(binaryReader,
                                                 out var lastUpdate,
                                                 out var positionInVariableSizeDataStream,
                                                 out var severityLevelFrom,
                                                 out var severityLevelTo))
        {
            LogRowParseError(_logger, timestamp, eventEntity);
            isFiltered = false;
            eventItem = null;
            bytesRead = -1;
            return false;
        }

        // Set before filtering, so the caller gets the byte count even for rows that the severity
        // filter drops.
        bytesRead = NUMBER_OF_PARSED_BYTES;

        // The filter looks only at severityLevelTo. For example, a row going from Warning to Alarm
        // passes a filter for Alarm but not one for Warning.
        if (_severityConstraint == null ||
            _severityConstraint.Levels.Any(l => l.Equals(severityLevelTo, true)))
        {
            // A position of -1 or lower means the row has no variable-size record. If reading that
            // record fails, the else branch still builds the item, just without comment or
            // parameters.
            if (positionInVariableSizeDataStream > -1 &&
                variableSizeDataBinaryReader != null  &&
                HdAlarmEventsFileV2Reader.TryParseVariableSizeDataRow(
                    variableSizeDataBinaryReader,
                    positionInVariableSizeDataStream,
                    out var ackowledgmentUser,
                    out var ackowledgmentComment,
                    out var userComment,
                    out var parameters))
            {
                // Parameters are rebuilt by splitting on the separator. For example, "a|b" becomes
                // ["a", "b"].
                eventItem = new LantariaAlarmEventItem((ILantariaAlarmEventEntity)eventEntity,
                                                  timestamp,
                                                  lastUpdate,
                                                  true,
                                                  severityLevelFrom,
                                                  severityLevelTo,
                                                  userComment,
                                                  parameters.Split(ARRAY_SEPARATOR));

                // A default DateTime means the event was never acknowledged, so no Acknowledgment
                // is attached.
                if (!acknowledgmentTimestamp.Equals(default))
                {
                    eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp,
                                                                          ackowledgmentUser,
                                                                          ackowledgmentComment);
                }
            }
            else
            {
                // Same item as above, but with no user comment and an empty parameter list.
                eventItem = new LantariaAlarmEventItem((ILantariaAlarmEventEntity)eventEntity,
                                                  timestamp,
                                                  lastUpdate,
                                                  true,
                                                  severityLevelFrom,
                                                  severityLevelTo,
                                                  null,
                                                  []);

                // The acknowledgment time lives in the fixed row, so an acknowledgment is still
                // attached. It has empty user and comment because no text record was read.
                if (!acknowledgmentTimestamp.Equals(default))
                {
                    eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp,
                                                                          string.Empty,
                                                                          string.Empty);
                }
            }
            // Here isFiltered = true means the row passed the filter and eventItem holds it.
            isFiltered = true;
            return true;
        }
        // The severity filter rejected the row: it parsed fine (return true), but no item is
        // produced.
        eventItem = null;
        isFiltered = false;
        return true;
    }
}
