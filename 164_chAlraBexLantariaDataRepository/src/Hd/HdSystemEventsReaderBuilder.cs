/*
 * Registers the system-events file format. HdSystemEventsDefinition bundles the content
 * identifier, the SystemGenerated event type, the file version and the row size into one file
 * definition. HdSystemEventsReaderBuilder fills the version-keyed factory tables its base class
 * consults. It maps the system events file version to an HdSystemEventsReader for reading and to
 * an HdSystemEventsFilterer for counting.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
 internal static class HdSystemEventsDefinition
 {
  /// <summary>
  /// Version and row size come from HdSystemEventsHelper, the same values the reader and filterer
  /// use, so the definition and the readers agree on the row layout.
  /// </summary>
  public static readonly ch.AlraBex.Lantaria.DataRepository.Hd.IHdEventsFileDefinition FileDefinition = new HdEventsFileDefinition(ch.AlraBex.Lantaria.DataRepository.StandardDataRepositoryContentIdentifierProvider.SystemEventsDataRepositoryContentIdentifier, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaEventType.SystemGenerated, HdSystemEventsHelper.FileVersion, HdSystemEventsHelper.RowSize, "HdSystemEventsReader<HdSystemEventsReaderBuilder>");
 }

 internal class HdSystemEventsReaderBuilder : HdEventsReaderBuilder
 {
  /// <summary>
  /// Static, so every builder instance shares one table that the static constructor fills once.
  /// </summary>
  private static readonly System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.ReaderConstructor> _builderConstructorByFileVersion = new System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.ReaderConstructor>();

  private static readonly System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.CounterConstructor> _counterBuilderConstructorByFileVersion = new System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.CounterConstructor>();

  protected override System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.ReaderConstructor> ReaderConstructorByFileVersion
  {
   get
   {
    return _builderConstructorByFileVersion;
   }
  }

  protected override System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.CounterConstructor> CounterConstructorByFileVersion
  {
   get
   {
    return _counterBuilderConstructorByFileVersion;
   }
  }

  /// <summary>
  /// Runs once before first use and gives each table exactly one entry, so files of any other
  /// version make CreateReader and CreateCounterReader throw.
  /// </summary>
  static HdSystemEventsReaderBuilder()
  {
   // The lambda reorders the delegate's arguments to fit the reader constructor, which takes
   // filesArchive and timeRanges before eventsToRetrieve.
   _builderConstructorByFileVersion.Add(HdSystemEventsHelper.FileVersion, delegate(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup eventEntityCacheGroup, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
   {
    return new HdSystemEventsReader(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCacheGroup, filterConstraints);
   });
   _counterBuilderConstructorByFileVersion.Add(HdSystemEventsHelper.FileVersion, delegate(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
   {
    // The counter receives no cache group; its FilterAndGoToEndOfRow simply seeks RowSize - 48
    // bytes past each row.
    return new HdSystemEventsFilterer(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints);
   });
  }
 }
}
