/*
 * Reads system-generated events after the base class has matched the entity and acknowledgment
 * state. It decodes the fixed part of the row for the update time and an offset into the
 * variable-size data stream. When that offset is set and a variable-size reader exists, it also
 * reads the comment, acknowledgment details and '|'-separated parameters from there. The result is
 * a LantariaSystemGeneratedEventItem, built with or without that variable data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
 /// <summary>
 /// System events reader.
 /// </summary>
 internal class HdSystemEventsReader : HdEventsFilesReaderBase
 {
  private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("HdSystemEventsReader<HdUserEventsReader>");

  /// <summary>
  /// Separator for the parameters string. String.Split keeps empty entries, so "a||b" gives three
  /// parameters with an empty middle one.
  /// </summary>
  private const char ARRAY_SEPARATOR = '|';

  /// <summary>
  /// Reported as bytesRead once the fixed part parses; the base class discards this value.
  /// </summary>
  private const int NUMBER_OF_PARSED_BYTES = 16;

  /// <summary>
  /// Gets the row size.
  /// </summary>
  /// <value>
  /// The row size.
  /// </value>
  protected override int RowSize
  {
   get
   {
    return HdSystemEventsHelper.RowSize;
   }
  }

  /// <summary>
  /// OfType drops any constraint that does not also implement IFilterConstraint before it reaches
  /// the base constructor.
  /// </summary>
  public HdSystemEventsReader(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup eventEntityCacheGroup, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
   : base(eventsToRetrieve, eventEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, System.Linq.Enumerable.ToArray<ch.AlraBex.Lantaria.Common.Configuration.Filters.IFilterConstraint>(System.Linq.Enumerable.OfType<ch.AlraBex.Lantaria.Common.Configuration.Filters.IFilterConstraint>((System.Collections.IEnumerable)filterConstraints)))
  {
  }

  protected override bool TryParseAndFilter(System.IO.BinaryReader binaryReader, System.IO.BinaryReader variableSizeDataBinaryReader, System.DateTime timestamp, System.DateTime acknowledgmentTimestamp, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntity eventEntity, out ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventItem eventItem, out int bytesRead, out bool isFiltered)
  {
   // On failure the error is logged with the entity's configuration node id, and bytesRead is set
   // to -1.
   if (!HdSystemEventsHelper.TryParseRow(binaryReader, out var updateTime, out var positionInVariableSizeDataStream))
   {
    this.LogRowParseError(HdSystemEventsReader._logger, timestamp, eventEntity);
    eventItem = null;
    bytesRead = -1;
    isFiltered = false;
    return false;
   }
   bytesRead = NUMBER_OF_PARSED_BYTES;
   // A negative position means the row has no variable-size data. If that data is absent or fails
   // to parse, the else branch builds an item with no comment, no parameters and no
   // acknowledgment.
   if (positionInVariableSizeDataStream > -1 && variableSizeDataBinaryReader != null && HdSystemEventsHelper.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, positionInVariableSizeDataStream, out var acknowledgmentUser, out var acknowledgmentComment, out string userComment, out string parameters))
   {
    string[] systemParameters = parameters.Split(ARRAY_SEPARATOR);
    // The cast throws InvalidCastException if the resolved entity is not a system-generated
    // entity.
    eventItem = new LantariaSystemGeneratedEventItem((ILantariaSystemGeneratedEventEntity)eventEntity, timestamp, updateTime, userComment, true, systemParameters);
    // A default acknowledgment timestamp means unacknowledged, so no acknowledgment is attached.
    if (acknowledgmentTimestamp != default(DateTime))
    {
     eventItem.Acknowledgment = new LantariaEventAcknowledgment(acknowledgmentTimestamp, acknowledgmentUser, acknowledgmentComment);
    }
   }
   else
   {
    eventItem = new LantariaSystemGeneratedEventItem((ILantariaSystemGeneratedEventEntity)eventEntity, timestamp, updateTime, null, true, Array.Empty<string>());
   }
   // Every successfully built item reports isFiltered as true.
   isFiltered = true;
   return true;
  }
 }
}
