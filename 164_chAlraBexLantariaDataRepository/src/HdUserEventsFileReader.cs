/*
 * Turns user event rows into LantariaUserGeneratedEventItem objects.
 * HdUserEventsFileRow.TryParseRow reads the shared fixed fields plus the level and acknowledgeable
 * flag. When the row carries a variable-size offset and a second reader is given, the comment,
 * user name, message and acknowledgment texts are read from that block. Otherwise those texts stay
 * null. An acknowledgment timestamp other than default(DateTime) always creates an acknowledgment.
 * Failures are logged with the row's timestamp and entity, and bytesRead is reported as -1.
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

sealed class HdUserEventsFileReader : HdEventsFilesReaderBase
{

  #region Class fields

  static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(56861));

  /// <summary>
  /// 18 = the 16 bytes reported by the system reader + 1 level byte + 1 acknowledgeable byte.
  /// </summary>
  private const int NUMBER_OF_PARSED_BYTES = 18;

  protected override int RowSize
  {
    get
    {
      return HdUserEventsFileRow.RowSize;
    }
  }
  #endregion


  public HdUserEventsFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, params IEventFilterConstraint[] filterConstraints) : base(eventsToRetrieve, eventEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray())
  {
  }


  #region Private methods

  /// <summary>
  /// Returns false only on a fixed-part parse failure. Every parsed row is reported with isFiltered
  /// = true.
  /// </summary>
  protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeDataBinaryReader, DateTime timestamp, DateTime acknowledgmentTimestamp, ILantariaEventEntity eventEntity, out ILantariaEventItem eventItem, out int bytesRead, out bool isFiltered)
  {
    DateTime updateTimeStamp;
    long positionInVariableSizeDataStream;
    LantariaEventLevel eventLevel;
    bool acknowledgeable;

    if (HdUserEventsFileRow.TryParseRow(binaryReader, out updateTimeStamp, out positionInVariableSizeDataStream, out eventLevel, out acknowledgeable) == false)
    {
      LogRowParseError(_logger, timestamp, eventEntity);

      eventItem = null;
      bytesRead = -1;
      isFiltered = false;

      return false;
    }

    bytesRead = NUMBER_OF_PARSED_BYTES;

    // Without a variable-size block, name, message and comment are null, and a stored
    // acknowledgment timestamp gives an acknowledgment without user or comment.
    if (positionInVariableSizeDataStream > -1 && variableSizeDataBinaryReader != null && HdUserEventsFileRow.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out var acknowledgmentUser, out var acknowledgmentComment, out var userComment, out var userName, out var userMessage))
    {
      // The name and message are passed after the comment, in the order this constructor expects.
      eventItem = new LantariaUserGeneratedEventItem((ILantariaUserGeneratedEventEntity)eventEntity, timestamp, eventLevel, acknowledgeable, userComment, userMessage, userName, updateTimeStamp, true);

      // A default value means no acknowledgment. The writer stores default for a missing one.
      if (acknowledgmentTimestamp.Equals(default(DateTime)) == false)
      {
        eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp, acknowledgmentUser, acknowledgmentComment);
      }
    }
    else
    {
      eventItem = new LantariaUserGeneratedEventItem((ILantariaUserGeneratedEventEntity)eventEntity, timestamp, eventLevel, acknowledgeable, null, null, null, updateTimeStamp, true);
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
