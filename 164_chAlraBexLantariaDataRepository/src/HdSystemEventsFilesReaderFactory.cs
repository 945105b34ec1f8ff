using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

/// <summary>
/// Registers, per file version, how to build the reader and the counter for system event files. The
/// base class looks up these dictionaries by version, so a file version without an entry has no
/// builder here. Both dictionaries currently hold only HdSystemEventsFileRow.FileVersion.
/// </summary>
sealed class HdSystemEventsFilesReaderFactory : HdEventsFilesAccess
{
  #region Builders

  /// <summary>
  /// Version to reader builder. Filled once in the static constructor and exposed through
  /// ReaderConstructorByFileVersion.
  /// </summary>
  static readonly Dictionary<Version, HdEventsFilesAccess.ReaderConstructor> _builderConstructorByFileVersion;
  /// <summary>
  /// Version to counter builder, exposed through CounterConstructorByFileVersion.
  /// </summary>
  static readonly Dictionary<Version, HdEventsFilesAccess.CounterConstructor> _counterBuilderConstructorByFileVersion;

  protected override Dictionary<Version, HdEventsFilesAccess.ReaderConstructor> ReaderConstructorByFileVersion
  {
    get
    {
      return _builderConstructorByFileVersion;
    }
  }

  protected override Dictionary<Version, HdEventsFilesAccess.CounterConstructor> CounterConstructorByFileVersion
  {
    get
    {
      return _counterBuilderConstructorByFileVersion;
    }
  }

  /// <summary>
  /// Runs before first use of the type, so both dictionaries are filled before any lookup through
  /// the properties.
  /// </summary>
  static HdSystemEventsFilesReaderFactory()
  {
    _builderConstructorByFileVersion = new Dictionary<Version, HdEventsFilesAccess.ReaderConstructor>();
    _counterBuilderConstructorByFileVersion = new Dictionary<Version, HdEventsFilesAccess.CounterConstructor>();

    // The delegate's parameter order differs from the reader constructor's, so the arguments are
    // reordered here. The files lock and archive in particular swap places.
    _builderConstructorByFileVersion.Add(HdSystemEventsFileRow.FileVersion, (fileMappings, filesLock, eventsToRetrieve, eventEntityCacheGroup, filesArchive, timeRanges, filterConstraints) =>
    {
      return new HdSystemEventsFileReader(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCacheGroup, filterConstraints);
    });
    // Counters take no entity cache group.
    _counterBuilderConstructorByFileVersion.Add(HdSystemEventsFileRow.FileVersion, (fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints) =>
    {
      return new HdSystemEventsFileCounter(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints);
    });
  }
  #endregion
}
