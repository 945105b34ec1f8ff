using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using BinaryReader = System.IO.BinaryReader;

/// <summary>
/// Counts user event rows. Without a level constraint it skips each row's remainder. With one, it
/// reads the level and keeps only rows whose level matches.
/// </summary>
sealed class HdUserEventsFileCounter : HdEventsFileReader
{
  #region Class fields

  /// <summary>
  /// RowSize includes the two user bytes, so this remainder is two bytes longer than the system
  /// counter's.
  /// </summary>
  static readonly long _numberOfReadBytes = HdUserEventsFileRow.RowSize - 48;

  /// <summary>
  /// The first LevelConstraint among the filters, or null when there is none.
  /// </summary>
  private readonly LevelConstraint _levelConstraint;

  protected override int RowSize
  {
    get
    {
      return HdUserEventsFileRow.RowSize;
    }
  }
  #endregion
  #region Private methods

  public HdUserEventsFileCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, params IEventFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, timeRanges, eventsToRetrieve, filterConstraints)
  {
    _levelConstraint = filterConstraints.OfType<LevelConstraint>().FirstOrDefault();
  }

  /// <summary>
  /// Returns true to count the row.
  /// </summary>
  protected override bool FilterAndGoToEndOfRow()
  {
    if (_levelConstraint is null)
    {
      CurrentBinaryReader.BaseStream.Seek(_numberOfReadBytes, System.IO.SeekOrigin.Current);
      PositionInFile += _numberOfReadBytes;

      return true;
    }

    // PositionInFile advances by the full remainder even when parsing fails, keeping it on row
    // boundaries.
    var result = HdUserEventsFileRow.TryParseRow(CurrentBinaryReader, out var eventLevel);
    PositionInFile += _numberOfReadBytes;

    if (result == false)
    {
      return false;
    }

    // The row is kept when any configured level equals its level. An empty Levels list rejects
    // every row.
    return _levelConstraint.Levels.Any(l => Equals(l, eventLevel));
  }

  #endregion
}
