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
/// Registers, per file version, how to build the reader and the counter for user event files. The
/// base class picks an entry by file version, and only HdUserEventsFileRow.FileVersion is
/// registered. The dictionaries are filled once in the static constructor and exposed through the
/// overridden properties.
/// </summary>
sealed class HdUserEventsFilesReaderFactory : HdEventsFilesAccess
{
  #region Builders

  static readonly Dictionary<Version, HdEventsFilesAccess.ReaderConstructor> _builderConstructorByFileVersion;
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
  /// Runs before first use of the type, so lookups always see both entries.
  /// </summary>
  static HdUserEventsFilesReaderFactory()
  {
    _builderConstructorByFileVersion = new Dictionary<Version, HdEventsFilesAccess.ReaderConstructor>();
    _counterBuilderConstructorByFileVersion = new Dictionary<Version, HdEventsFilesAccess.CounterConstructor>();

    // Arguments are reordered to match the reader constructor, where the archive comes before the
    // lock.
    _builderConstructorByFileVersion.Add(HdUserEventsFileRow.FileVersion, (fileMappings, filesLock, eventsToRetrieve, eventEntityCacheGroup, filesArchive, timeRanges, filterConstraints) =>
    {
      return new HdUserEventsFileReader(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCacheGroup, filterConstraints);
    });

    // The counter receives the filter constraints and takes its LevelConstraint from them.
    _counterBuilderConstructorByFileVersion.Add(HdUserEventsFileRow.FileVersion, (fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints) =>
    {
      return new HdUserEventsFileCounter(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints);
    });
  }
  #endregion
}
