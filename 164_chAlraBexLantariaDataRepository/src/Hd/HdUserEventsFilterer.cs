using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
 /// <summary>
 /// Counter for system events: it skips the remaining bytes of each row and reads no content.
 /// </summary>
 internal class HdSystemEventsFilterer : HdEventsFileReader
 {
  /// <summary>
  /// Row size minus the 48 bytes assumed already read; with a 64-byte row that is a 16-byte skip.
  /// </summary>
  private static readonly long _numberOfReadBytes = HdSystemEventsHelper.RowSize - 48;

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
  /// Initializes a new instance of the <see cref="HdSystemEventsFilterer" />
  /// class.
  /// </summary>
  /// <param name="fileMappings">The file mappings.</param>
  /// <param name="filesLock">The files lock.</param>
  /// <param name="filesArchive">The files archive.</param>
  /// <param name="timeRanges">The time ranges.</param>
  /// <param name="eventsToRetrieve">The event to retrieve.</param>
  /// <param name="filterConstraints">The filter constraints.</param>
  public HdSystemEventsFilterer(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
   : base(fileMappings, filesArchive, filesLock, timeRanges, eventsToRetrieve, filterConstraints)
  {
  }

  /// <summary>
  /// The stream is advanced and PositionInFile is updated together, so both keep the same offset.
  /// </summary>
  protected override bool FilterAndGoToEndOfRow()
  {
   CurrentBinaryReader.BaseStream.Seek(_numberOfReadBytes, SeekOrigin.Current);
   PositionInFile += _numberOfReadBytes;
   return true;
  }
 }

 internal static class HdSystemEventsHelper
 {
  /// <summary>
  /// System event rows share the generic event row size, so both kinds of file have the same fixed
  /// part.
  /// </summary>
  public static readonly int RowSize = HdEventsHelper.RowSize;

  /// <summary>
  /// Only this version is registered with the builder; files of any other version are refused.
  /// </summary>
  public static readonly System.Version FileVersion = new System.Version(2, 0);

  public static bool TryParseRow(System.IO.BinaryReader binaryReader, out System.DateTime updateTime, out long positionInVariableSizeDataStream)
  {
   return HdEventsHelper.TryParseRow(binaryReader, out updateTime, out positionInVariableSizeDataStream);
  }

  /// <summary>
  /// Tries the parse variable size data row.
  /// </summary>
  /// <param name="binaryReader">The binary reader.</param>
  /// <param name="positionInVariableSizeDataStream">The position in variable size data stream.</param>
  /// <param name="acknowledgmentUser">The acknowledgment user.</param>
  /// <param name="acknowledgmentComment">The acknowledgment comment.</param>
  /// <param name="userComment">The user comment.</param>
  /// <param name="parameters">The parameters.</param>
  public static bool TryParseVariableSizeDataRow(System.IO.BinaryReader binaryReader, long positionInVariableSizeDataStream, out string acknowledgmentUser, out string acknowledgmentComment, out string userComment, out string parameters)
  {
   // The reader seeks to the row's offset first, because variable-size records are not read in
   // order.
   binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
   parameters = null;
   // The system parameters string follows the common variable fields; if the common parse fails,
   // the parameters stay null.
   return HdEventsHelper.TryParseVariableSizeDataRow(binaryReader, out acknowledgmentUser, out acknowledgmentComment, out userComment) && ch.AlraBex.Lantaria.DataRepository.Hd.HdHelper.TryDeserializeString(binaryReader, out parameters);
  }
 }
}
