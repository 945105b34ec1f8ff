/*
 * Counts event rows in the mapped event files that fall within the requested time ranges and pass
 * the event, acknowledgement and subclass filters. Count walks the rows through the base reader.
 * For each row it reads the timestamp, the configuration node GUID, the event definition GUID and
 * the acknowledgement time. It then lets FilterAndGoToEndOfRow check and skip the remaining,
 * version-specific bytes. PositionInFile is moved by hand after each field, and the byte counts
 * passed to TryMoveToNextRow must match what was consumed, so the reader stays aligned to row
 * boundaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.EventsAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  internal abstract class HdEventsFileReader : HdFilesReader, IHdEventsFileCounterReader
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger( nameof( HdEventsFileReader ) );

    /// <summary>
    /// Null means no restriction on events, so every configuration node and definition counts.
    /// </summary>
    private readonly Dictionary< Guid, IEnumerable< Guid > > _definitionIdsByConfigurationNodeId = null;
    /// <summary>
    /// -1 means no limit. It is set only when a MostRecentConstraint or OldestConstraint has a
    /// positive Count.
    /// </summary>
    private readonly int _maxNumberOfItemsToCount = -1;

    private readonly AcknowledgementConstraint _acknowledgementConstraint = null;

    protected override bool ReadAllDataOfCurrentFileAccordingToTimeRanges
    {
      get
      {
        return true;
      }
    }

    protected HdEventsFileReader( IEnumerable< IHdFileMapping > fileMappings, IFilesArchive filesArchive,
      IFilesLock filesLock, IEnumerable< TimeRange > timeRanges, IEnumerable< ILantariaEventEntityIdentifier > eventsToRetrieve, params IEventFilterConstraint[] filterConstraints )
      : base( filesArchive, filesLock, HdFileHeaderInformationProvider.EventsFileHeaderInformation, timeRanges, true, FileArchiveStreamMode.MemoryStream, fileMappings.ToArray() )
    {
      FilterConstraints = filterConstraints;
      if ( FilterConstraints != null )
      {
        _acknowledgementConstraint = FilterConstraints.OfType< AcknowledgementConstraint >().FirstOrDefault();
      }
      // Groups the wanted events by configuration node. For example, (nodeA, def1), (nodeA, def2)
      // and (nodeB, def3) give nodeA → {def1, def2} and nodeB → {def3}.
      _definitionIdsByConfigurationNodeId = ( eventsToRetrieve != null )
        ? eventsToRetrieve.GroupBy( s => s.ConfigurationNodeId ).ToDictionary( s => s.Key, s => s.Select( i => i.DefinitionId ) )
        : null;
      var mostRecentConstraint = filterConstraints.OfType< MostRecentConstraint >().FirstOrDefault();
      var oldestConstraint = filterConstraints.OfType< OldestConstraint >().FirstOrDefault();
      // The two constraints pick opposite ends of the data, so asking for both is rejected before
      // any file is read.
      if ( mostRecentConstraint != null && oldestConstraint != null )
      {
        throw new InvalidOperationException(/*MIPKEY:{*/"Cannot apply both MostRecentConstraint and OldestConstraint" /*}*/);//MIPKEY:TXT
      }
      if ( mostRecentConstraint != null && mostRecentConstraint.Count > 0 )
      {
        _maxNumberOfItemsToCount = mostRecentConstraint.Count;
      }
      else if ( oldestConstraint != null && oldestConstraint.Count > 0 )
      {
        _maxNumberOfItemsToCount = oldestConstraint.Count;
      }
    }

    /// <summary>
    /// Returns the number of matching rows. It stops early once the count reaches
    /// _maxNumberOfItemsToCount, or when the next row cannot be reached.
    /// </summary>
    public long Count()
    {
      DateTime timestamp;
      long count = 0;
      while ( TryGoToNextDataToRead( out timestamp ) )
      {
        // A default timestamp, or one outside every time range, skips the row after only the
        // timestamp bytes have been read.
        if ( ( timestamp.Equals( default( DateTime ) ) ) || ( TimeRanges.All( r => !r.IsValueInRange( timestamp ) ) ) )
        {
          if ( !TryMoveToNextRow( HdHelper.DateTimeBinarySize ) )
          {
            break;
          }
          continue;
        }
        // we read the configuration node Id
        Guid configurationNodeId;
        if ( !HdHelper.TryDeserializeGuid( CurrentBinaryReader, out configurationNodeId ) )
        {
          _logger.Error( String.Format(/*MIPKEY:{*/"Unable to read configuration node identifier at timestamp '{0}'. Impacted value(s) will be skipped." /*}*/, timestamp ) );//MIPKEY:TXT
          // The position is advanced even after a failed read, so the byte count passed to
          // TryMoveToNextRow still describes the whole row prefix.
          PositionInFile += HdHelper.GuidBinarySize;
          if ( !TryMoveToNextRow( HdHelper.DateTimeBinarySize + HdHelper.GuidBinarySize ) )
          {
            break;
          }
          continue;
        }
        PositionInFile += HdHelper.GuidBinarySize;
        // we read the event definition id
        Guid eventDefinitionId;
        if ( !HdHelper.TryDeserializeGuid( CurrentBinaryReader, out eventDefinitionId ) )
        {
          _logger.Error( String.Format(/*MIPKEY:{*/"Unable to read event definition identifier at timestamp '{0}'. Impacted value(s) will be skipped." /*}*/, timestamp ) );//MIPKEY:TXT
          PositionInFile += HdHelper.GuidBinarySize;
          if ( !TryMoveToNextRow( HdHelper.DateTimeBinarySize + ( 2 * HdHelper.GuidBinarySize ) ) )
          {
            break;
          }
          continue;
        }
        PositionInFile += HdHelper.GuidBinarySize;
        // we skip bytes corresponding to specific configuration node id
        IEnumerable< Guid > interestingEventDefinitionIds;
        // The acknowledgement time is read only for events that are wanted. Other rows skip the
        // timestamp and both GUIDs.
        if ( ( _definitionIdsByConfigurationNodeId == null ) || ( _definitionIdsByConfigurationNodeId.TryGetValue( configurationNodeId, out interestingEventDefinitionIds ) && interestingEventDefinitionIds.Contains( eventDefinitionId ) ) )
        {
          // we extract acknowledgement time
          DateTime acknowledgementTime;
          bool acknowledgementTimeRead = HdHelper.TryDeserializeDateTime( CurrentBinaryReader, out acknowledgementTime, false );
          if ( !acknowledgementTimeRead )
          {
            _logger.Error( String.Format(/*MIPKEY:{*/"Unable to read e|ack. time for event '{0}' at timestamp '{1}'. Impacted event(s) will be skipped." /*}*/, configurationNodeId, timestamp ) );//MIPKEY:TXT
          }
          PositionInFile += HdHelper.DateTimeBinarySize;
          if ( acknowledgementTimeRead )
          {
            // A default acknowledgement time means the event is not acknowledged. With no
            // constraint, both states match. With a constraint, the state is kept only if its
            // matching flag (NotAcknowledged or Acknowledged) is set.
            if ( _acknowledgementConstraint == null
              || ( acknowledgementTime.Equals( default( DateTime ) ) && _acknowledgementConstraint.NotAcknowledged ) || ( !acknowledgementTime.Equals( default( DateTime ) ) && _acknowledgementConstraint.Acknowledged ) )
            {
              if ( FilterAndGoToEndOfRow() )
              {
                count++;
                // With a MostRecentConstraint Count of 5, the method returns as soon as the fifth
                // matching row is counted, without reading further rows.
                if ( ( _maxNumberOfItemsToCount > 0 ) && ( count == _maxNumberOfItemsToCount ) )
                {
                  return count;
                }
              }
            }
            else if ( !TryMoveToNextRow( HdHelper.DateTimeBinarySize + ( 2 * HdHelper.GuidBinarySize ) + HdHelper.DateTimeBinarySize ) )
            {
              break;
            }
          }
          else if ( !TryMoveToNextRow( HdHelper.DateTimeBinarySize + ( 2 * HdHelper.GuidBinarySize ) + HdHelper.DateTimeBinarySize ) )
          {
            break;
          }
        }
        else if ( !TryMoveToNextRow( HdHelper.DateTimeBinarySize + ( 2 * HdHelper.GuidBinarySize ) ) )
        {
          break;
        }
      }
      return count;
    }

    protected IEnumerable< IEventFilterConstraint > FilterConstraints { get; }

    /// <summary>
    /// Called with the reader just past the acknowledgement time. It returns whether the row passes
    /// the remaining filters and leaves the reader at the end of the row.
    /// </summary>
    protected abstract bool FilterAndGoToEndOfRow();

    /// <summary>
    /// Runs only at the start of a file. It checks that the header can be read, drops its values
    /// and moves PositionInFile past the header bytes.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
      if ( IsBeginningOfFile() )
      {
        HdEventsHeader header;
        if ( !HdEventsFileHeaderInformation.TryReadHeader( CurrentBinaryReader, out header ) )
        {
          _logger.Error( /*MIPKEY:{*/"Unable to read header of file '" /*}*/ + ReaderName + /*MIPKEY:{*/"'." /*}*/ );//MIPKEY:TXT
          return false;
        }
        PositionInFile += HeaderSizeInBytes;
      }
      return true;
    }
  }
}
