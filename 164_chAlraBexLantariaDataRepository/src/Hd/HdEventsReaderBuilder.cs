/*
 * Chooses the concrete events reader or counter for a set of history files by file version.
 * Subclasses supply two version-keyed tables of factory delegates. CreateReader and
 * CreateCounterReader check that at least one mapping is given and that every mapping shares the
 * first mapping's version, then look that version up and invoke the matching delegate with the
 * caller's arguments. Each failed check throws ArgumentException, so an object is only built for a
 * single, registered version.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
 internal abstract class HdEventsReaderBuilder : IHdEventsReaderBuilder
 {
  /// <summary>
  /// Factory signature for readers; unlike the counter form, it also receives the event entity
  /// cache group used to resolve entities.
  /// </summary>
  public delegate IHdEventsReader ReaderConstructor(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup eventEntityCacheGroup, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints);

  /// <summary>
  /// Factory signature for counters, which receive no cache group.
  /// </summary>
  public delegate IHdEventsCounter CounterConstructor(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints);
  /// <summary>
  /// Each subclass returns its own table, and a version missing from it makes CreateReader throw.
  /// </summary>
  protected abstract System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.ReaderConstructor> ReaderConstructorByFileVersion
  {
   get;
  }

  protected abstract System.Collections.Generic.Dictionary<System.Version, HdEventsReaderBuilder.CounterConstructor> CounterConstructorByFileVersion
  {
   get;
  }

  public IHdEventsReader CreateReader(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.Common.Configuration.Cache.EventEntityCacheGroup eventEntityCacheGroup, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
  {
   // A null fileMappings throws ArgumentNullException from Any itself, and an empty one throws
   // here. The sequence is enumerated up to three times before it is handed to the factory.
   if (!System.Linq.Enumerable.Any<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings))
   {
    throw new System.ArgumentException("No file mapping to read events.", "fileMappings");
   }
   System.Version fileVersion = System.Linq.Enumerable.First<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings).FileVersion;
   // object.Equals compares Version values, so mappings at 2.0, 2.0 and 2.1 fail here while three
   // at 2.0 pass.
   if (System.Linq.Enumerable.Any<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings, m => !object.Equals(m.FileVersion, fileVersion)))
   {
    throw new System.ArgumentException("All file version are not the same.", "fileMappings");
   }
   HdEventsReaderBuilder.ReaderConstructor value;
   if (!ReaderConstructorByFileVersion.TryGetValue(fileVersion, out value))
   {
    // Thrown when the shared version has no entry in the subclass's reader table.
    throw new System.ArgumentException("File version not handled.");
   }

   // Arguments are forwarded unchanged and filter constraints stay as IEventFilterConstraint. The
   // system reader, for instance, narrows them to IFilterConstraint itself.
   return value(fileMappings, filesLock, eventsToRetrieve, eventEntityCacheGroup, filesArchive, timeRanges, filterConstraints);
  }

  public IHdEventsCounter CreateCounterReader(System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping> fileMappings, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesLock filesLock, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Events.ILantariaEventEntityIdentifier> eventsToRetrieve, ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.IEventFilterConstraint[] filterConstraints)
  {
   // Same validation as CreateReader, applied before choosing a counter.
   if (!System.Linq.Enumerable.Any<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings))
   {
    throw new System.ArgumentException("No file mapping to count events.", "fileMappings");
   }
   System.Version fileVersion = System.Linq.Enumerable.First<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings).FileVersion;
   if (System.Linq.Enumerable.Any<ch.AlraBex.Lantaria.DataRepository.Hd.IHdFileMapping>(fileMappings, m => !object.Equals(m.FileVersion, fileVersion)))
   {
    throw new System.ArgumentException("All file version are not the same.", "fileMappings");
   }
   HdEventsReaderBuilder.CounterConstructor value;
   // Looked up in the counter table, which a subclass fills separately from the reader table.
   if (!CounterConstructorByFileVersion.TryGetValue(fileVersion, out value))
   {
    throw new System.ArgumentException("File version not handled.");
   }

   // The cache group is not passed, matching CounterConstructor.
   return value(fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints);
  }
 }
}
