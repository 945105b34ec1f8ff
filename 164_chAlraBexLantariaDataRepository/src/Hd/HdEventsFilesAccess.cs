/*
 * Builds events readers and counters for a set of file mappings. It picks the constructor that
 * matches the files' shared version from dictionaries that subclasses supply. Both factory methods
 * check the mappings the same way before building anything: the set must not be empty, all
 * mappings must have one file version, and that version must have a registered constructor.
 * Otherwise they throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  internal abstract class HdEventsFilesAccess : IHdEventsFilesAccess
  {
    #region Constructors

    protected HdEventsFilesAccess()
    {
    }

    #endregion Constructors

    #region Public methods

    public IHdEventsFileReader CreateReader( IEnumerable< IHdFileMapping > fileMappings, IFilesLock filesLock, IEnumerable< ILantariaEventEntityIdentifier > eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, IFilesArchive filesArchive, IEnumerable< TimeRange > timeRanges, params IEventFilterConstraint[] filterConstraints )
    {
      // Checked first, because First() below would throw on an empty sequence.
      if ( !fileMappings.Any() )
      {
        throw new ArgumentException(/*MIPKEY:{*/"May not be empty." /*}*/, "fileMappings");//MIPKEY:TXT,QARENAME:fileMappings
      }
      var fileVersion = fileMappings.First().FileVersion;
      // The static Equals also compares null versions without throwing. One reader handles all the
      // mappings, so mixed versions would be read with the wrong row layout.
      if ( fileMappings.Any( m => !Equals( m.FileVersion, fileVersion ) ) )
      {
        throw new ArgumentException(/*MIPKEY:{*/"All file versions must be the same." /*}*/, "fileMappings");//MIPKEY:TXT,QARENAME:fileMappings
      }
      ReaderConstructor readerConstructor;
      // A version missing from the subclass dictionary is treated as an unsupported data
      // structure, not as a null reader.
      if ( !ReaderConstructorByFileVersion.TryGetValue( fileVersion, out readerConstructor ) )
      {
        throw new ArgumentException(/*MIPKEY:{*/"The data structure is not supported in this version." /*}*/);//MIPKEY:TXT
      }
      // The validated arguments are passed through unchanged. The chosen constructor owns any
      // further checks on them.
      return readerConstructor( fileMappings, filesLock, eventsToRetrieve, eventEntityCacheGroup, filesArchive, timeRanges, filterConstraints );
    }

    public IHdEventsFileCounterReader CreateCounterReader( IEnumerable< IHdFileMapping > fileMappings, IFilesLock filesLock, IEnumerable< ILantariaEventEntityIdentifier > eventsToRetrieve, IFilesArchive filesArchive, IEnumerable< TimeRange > timeRanges, params IEventFilterConstraint[] filterConstraints )
    {
      if ( !fileMappings.Any() )
      {
        throw new ArgumentException(/*MIPKEY:{*/"May not be empty." /*}*/, "fileMappings");//MIPKEY:TXT,QARENAME:fileMappings
      }
      var fileVersion = fileMappings.First().FileVersion;
      // Same rule as in CreateReader: one counter reads every mapping with a single row layout.
      if ( fileMappings.Any( m => !Equals( m.FileVersion, fileVersion ) ) )
      {
        throw new ArgumentException(/*MIPKEY:{*/"All file versions must be the same." /*}*/, "fileMappings");//MIPKEY:TXT,QARENAME:fileMappings
      }
      CounterConstructor counterConstructor;
      if ( !CounterConstructorByFileVersion.TryGetValue( fileVersion, out counterConstructor ) )
      {
        throw new ArgumentException(/*MIPKEY:{*/"The data structure is not supported in this version." /*}*/);//MIPKEY:TXT
      }
      return counterConstructor( fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints );
    }

    #endregion Public methods

    #region Protected methods

    /// <summary>
    /// Maps each supported file version to the factory for its counter. A version may have a reader
    /// constructor without a counter constructor, and the reverse.
    /// </summary>
    protected abstract Dictionary< Version, CounterConstructor > CounterConstructorByFileVersion { get; }

    protected abstract Dictionary< Version, ReaderConstructor > ReaderConstructorByFileVersion { get; }

    #endregion Protected methods

    #region Public types

    /// <summary>
    /// Signature that each version-specific reader factory must match. The event entity cache group
    /// is passed only to readers, not to counters.
    /// </summary>
    public delegate IHdEventsFileReader ReaderConstructor( IEnumerable< IHdFileMapping > fileMappings, IFilesLock filesLock, IEnumerable< ILantariaEventEntityIdentifier > eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, IFilesArchive filesArchive, IEnumerable< TimeRange > timeRanges, params IEventFilterConstraint[] filterConstraints );

    public delegate IHdEventsFileCounterReader CounterConstructor( IEnumerable< IHdFileMapping > fileMappings, IFilesLock filesLock, IEnumerable< ILantariaEventEntityIdentifier > eventsToRetrieve, IFilesArchive filesArchive, IEnumerable< TimeRange > timeRanges, params IEventFilterConstraint[] filterConstraints );

    #endregion Public types
  }
}
