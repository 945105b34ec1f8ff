using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using BinaryReader = System.IO.BinaryReader;

/// <summary>
/// Counts system event rows without parsing their tail. No row is rejected here.
/// </summary>
sealed class HdSystemEventsFileCounter : HdEventsFileReader
{
  #region Class fields

  /// <summary>
  /// The row remainder left to skip. It assumes 48 bytes of the row are already consumed when
  /// FilterAndGoToEndOfRow runs.
  /// </summary>
  static readonly long _numberOfReadBytes = HdSystemEventsFileRow.RowSize - 48;

  protected override int RowSize
  {
    get
    {
      return HdSystemEventsFileRow.RowSize;
    }
  }

  #endregion

  public HdSystemEventsFileCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, params IEventFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, timeRanges, eventsToRetrieve, filterConstraints)
  {
  }



  #region Private methods

  protected override bool FilterAndGoToEndOfRow()
  {

    // Seeking relative to the current position lands on the next row. PositionInFile is advanced
    // by the same amount to stay in step with the stream.
    CurrentBinaryReader.BaseStream.Seek(_numberOfReadBytes, System.IO.SeekOrigin.Current);
    PositionInFile += _numberOfReadBytes;

    return true;
  }

  #endregion
}
