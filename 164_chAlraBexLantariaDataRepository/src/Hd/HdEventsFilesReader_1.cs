/*
 * Turns version-1 diagnostic event rows into DataDiagnosticEventItem objects. The base class reads
 * the timestamp and the acknowledgment timestamp and then calls TryParseAndFilter for the rest of
 * the fixed row. When the row holds a valid position in the variable-size stream, the method also
 * reads the acknowledgment user, the acknowledgment comment and the user comment from that stream.
 * The event filter constraints are handed to the base as general filter constraints.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using Guid = System.Guid;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdEventsFilesReader_1 : HdEventsFilesReaderBase
{
    /// <summary>
    /// Reported to the base through bytesRead as the number of fixed-row bytes this override
    /// consumes.
    /// </summary>
    private const int NUMBER_OF_PARSED_BYTES = 16;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdEventsFilesReader_1));

    /// <summary>
    /// Uses the same source for the row size as the version-1 writer, so reader and writer advance
    /// rows by equal amounts.
    /// </summary>
    protected override int RowSize => HdDiagnosticEventsFileRowReader.RowSize;
    
    /// <summary>
    /// OfType keeps only the event constraints that also implement IFilterConstraint; a call with
    /// no constraints gives an empty array.
    /// </summary>
    public HdEventsFilesReader_1(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive,
        IEnumerable<TimeRange> timeRanges, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, params IEventFilterConstraint[] filterConstraints)
        : base(eventsToRetrieve, eventEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray())
    {

    }
    
    protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeDataBinaryReader, DateTime timestamp, DateTime acknowledgmentTimestamp, ILantariaEventEntity eventEntity, out ILantariaEventItem eventItem, out int bytesRead, out bool isFiltered)
    {
        if (!HdDiagnosticEventsFileRowReader.TryParseRow(binaryReader, out var lastUpdate, 
                out long positionInVariableSizeData))
        {
            // A failed row parse is logged and reported with bytesRead -1, a null item and
            // isFiltered false.
            LogRowParseError(_logger, timestamp, eventEntity);
            eventItem = null;
            bytesRead = -1;
            isFiltered = false;
            return false;
        }
        
        // only return the value of the bytes explicitly parsed;
        bytesRead = NUMBER_OF_PARSED_BYTES;
        
        // now begin with from the variable storage stream
        if(positionInVariableSizeData > -1  
           && variableSizeDataBinaryReader != null 
           && HdDiagnosticEventsFileRowReader.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeData, 
               out string ackowledgmentUser, out string ackowledgmentComment, out string userComment))
        {
            // Reached only when the stored position is 0 or more, a variable-size reader is
            // present and parsing at that position succeeds.
            eventItem = new DataDiagnosticEventItem((IDataDiagnosticEventEntity) eventEntity, timestamp, lastUpdate, userComment, true);
            // The writer stores DateTime.MinValue for an event that has no acknowledgment, and
            // that value equals default(DateTime), so no Acknowledgment is attached.
            if (!acknowledgmentTimestamp.Equals(default(DateTime)))
            {
                eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp, ackowledgmentUser,
                    ackowledgmentComment);
            }
        }
        else
        {
            // Rows without variable data carry no user comment; a stored acknowledgment timestamp
            // still gives an acknowledgment, without user or comment.
            eventItem =new DataDiagnosticEventItem((IDataDiagnosticEventEntity) eventEntity, timestamp, lastUpdate, null, true);
            // This branch is also taken when a stored position fails to parse in the variable
            // stream, so the event is kept but its text is lost.
            if (!acknowledgmentTimestamp.Equals(default(DateTime)))
            {
                eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp, string.Empty, string.Empty);
            }
        }

        // Every row that parses is marked as filtered and returned; this method makes no filtering
        // decision of its own.
        isFiltered = true;
        return true;
    }
}
