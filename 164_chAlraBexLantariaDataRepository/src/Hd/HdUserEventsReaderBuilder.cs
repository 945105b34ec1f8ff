/*
 * Registers the user-events file format the same way the system-events builder does. It provides a
 * file definition with the UserGenerated event type. It also fills static factory tables keyed by
 * HdUserEventsHelper.FileVersion that produce an HdUserEventsReader for reading and an
 * HdUserEventsFilterer for counting.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
 internal static class HdUserEventsDefinition
 {
  /// <summary>
  /// Combines the user events content identifier, the event type, and the version and row size from
  /// HdUserEventsHelper into one definition.
  /// </summary>
  public static readonly ch.AlraBex.Lantaria.DataRepository.Hd.IHdEventsFileDefinition FileDefinition = new HdEventsFileDefinition(ch.AlraBex.Lantaria.DataRepository.StandardDataRepositoryContentIdentifierProvider.UserEventsDataRepositoryContentIdentifier, ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaEventType.UserGenerated, HdUserEventsHelper.FileVersion, HdUserEventsHelper.RowSize, "HdSystemEventsReader<HdUserEventsReaderBuilder>");
 }

 internal class HdUserEventsReaderBuilder : HdEventsReaderBuilder
 {
  /// <summary>
  /// Shared by all builder instances and filled only by the static constructor.
  /// </summary>
  private static readonly System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.ReaderConstructor> _builderConstructorByFileVersion = new System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.ReaderConstructor>();

  /// <summary>
  /// The counter table is likewise static and filled in the same static constructor.
  /// </summary>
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
  /// Gives each table one entry, so the base builder rejects a user events file of any other
  /// version with ArgumentException.
  /// </summary>
  static HdUserEventsReaderBuilder()
  {
   // Arguments are reordered from the delegate's order to the constructor's, which lists
   // filesArchive and timeRanges before eventsToRetrieve.
   _builderConstructorByFileVersion.Add(HdUserEventsHelper.FileVersion, delegate(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup eventEntityCacheGroup, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
   {
    return new HdUserEventsReader(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCacheGroup, filterConstraints);
   });
   _counterBuilderConstructorByFileVersion.Add(HdUserEventsHelper.FileVersion, delegate(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
   {
    // The counter factory gets no cache group, unlike the reader factory.
    return new HdUserEventsFilterer(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints);
   });
  }
 }
}
