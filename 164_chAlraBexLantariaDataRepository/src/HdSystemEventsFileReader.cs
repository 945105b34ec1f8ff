/*
 * Turns system event rows into LantariaSystemGeneratedEventItem objects. For each row, the base
 * class supplies the timestamp, the acknowledgment timestamp and the resolved entity.
 * TryParseAndFilter then reads the fixed fields and, if an offset is present, the variable-size
 * texts from a second reader. The stored parameters string is split on '|' back into an array. A
 * stored acknowledgment timestamp that differs from default(DateTime) yields an acknowledgment.
 * Parse failures are logged and reported with bytesRead = -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using BinaryReader = System.IO.BinaryReader;

sealed class HdSystemEventsFileReader : HdEventsFilesReaderBase
{

  #region Class fields

  /// <summary>
  /// Separator used to split the stored parameters, so "a|b" becomes ["a", "b"].
  /// </summary>
  private const char ARRAY_SEPARATOR = '|';

  static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(55362));
  /// <summary>
  /// Reported as bytesRead after a successful fixed-part parse. The user reader reports 18, two
  /// more for its two extra bytes.
  /// </summary>
  private const int NUMBER_OF_PARSED_BYTES = 16;

  protected override int RowSize
  {
    get
    {
      return HdSystemEventsFileRow.RowSize;
    }
  }
  #endregion


  public HdSystemEventsFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, params IEventFilterConstraint[] filterConstraints) : base(eventsToRetrieve, eventEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray())
  {
  }


  #region Private methods

  /// <summary>
  /// Returns false only when the fixed part fails to parse. Every parsed row is reported with
  /// isFiltered = true.
  /// </summary>
  protected override bool TryParseAndFilter(System.IO.BinaryReader binaryReader, System.IO.BinaryReader variableSizeDataBinaryReader, DateTime timestamp, DateTime acknowledgmentTimestamp, ILantariaEventEntity eventEntity, out ILantariaEventItem eventItem, out int bytesRead, out bool isFiltered)
  {
    DateTime lastUpdateTimestamp;
    long positionInVariableSizeDataStream;

    if (HdSystemEventsFileRow.TryParseRow(binaryReader, out lastUpdateTimestamp, out positionInVariableSizeDataStream) == false)
    {
      LogRowParseError(_logger, timestamp, eventEntity);

      eventItem = null;

      bytesRead = -1;
      isFiltered = false;

      return false;
    }

    bytesRead = NUMBER_OF_PARSED_BYTES;

    // A negative offset means the row has no variable-size block; the item is then built without
    // texts, and a stored acknowledgment timestamp gives an acknowledgment without user or comment.
    if (positionInVariableSizeDataStream > -1 && variableSizeDataBinaryReader != null && HdSystemEventsFileRow.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out string acknowledgmentUser, out string acknowledgmentComment, out string userComment, out string parameters))
    {
      // The texts and parameters come from the variable-size block.
      eventItem = new LantariaSystemGeneratedEventItem((ILantariaSystemGeneratedEventEntity)eventEntity, timestamp, lastUpdateTimestamp, userComment, true, parameters.Split(ARRAY_SEPARATOR));

      // A default value means no acknowledgment. The writer stores DateTime.MinValue for this
      // case, which equals default(DateTime).
      if (acknowledgmentTimestamp.Equals(default(DateTime)) == false)
      {
        eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp, acknowledgmentUser, acknowledgmentComment);
      }
    }
    else
    {
      // Without a block, the item gets an empty parameter collection and a null comment.
      eventItem = new LantariaSystemGeneratedEventItem((ILantariaSystemGeneratedEventEntity)eventEntity, timestamp, lastUpdateTimestamp, null, true, []);
      if (acknowledgmentTimestamp.Equals(default(DateTime)) == false)
      {
        eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp, string.Empty, string.Empty);
      }
    }

    isFiltered = true;

    return true;
  }
  #endregion
}
