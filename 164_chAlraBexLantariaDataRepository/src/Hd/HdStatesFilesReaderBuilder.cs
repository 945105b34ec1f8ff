/*
 * Creates readers for states history files by choosing a constructor delegate from a static table
 * keyed by file version. CreateReader and CreateCounterReader follow the same path: they require
 * at least one mapping, require every mapping to carry the same version, then look that version up
 * and invoke the stored delegate with their arguments. The static constructor fills both tables
 * once, each with a single entry for HdStatesFile.FileVersion, so mappings of any other version
 * are rejected with ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class HdStatesFilesReaderBuilder : IHdStatesFilesReaderBuilder
    {
        public IHdStatesFilesReader CreateReader( 
            IEnumerable<IHdFileMapping> fileMappings, 
            IFilesLock filesLock, 
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
            StateEntityCacheGroup stateEntityCacheGroup,
            IFilesArchive filesArchive, 
            IEnumerable<TimeRange> timeRanges, 
            DateTime timeStampEndForOpenStates, 
            params IStatesFilterConstraint[] filterConstraints )
        {
            // An empty sequence leaves no version to dispatch on, so it is refused before First()
            // is reached.
            if( !fileMappings.Any() )
            {
                throw new ArgumentException( "No file mappings specified", "fileMappings" );
            }

            var fileVersion = fileMappings.First().FileVersion;
            // object.Equals compares Version values, so two separate instances of 3.0 match, while
            // a mix such as 3.0 and 2.0 throws here.
            if( fileMappings.Any( m => !Equals( m.FileVersion, fileVersion ) ) )
            {
                throw new ArgumentException( "File version is not the same for all file mappings", "fileMappings" );
            }

            // The dictionary compares Version keys by value, so only a version equal to
            // HdStatesFile.FileVersion finds a constructor.
            if (!_builderConstructorByFileVersion.TryGetValue(fileVersion, out var constructorMethod))
            {
                throw new ArgumentException( "Unsupported file version [" + fileVersion + "]");
            }

            // Every argument, including the cache group and the end timestamp for open states, is
            // passed unchanged to the chosen delegate.
            return constructorMethod(fileMappings, filesLock, statesToRetrieve, stateEntityCacheGroup, filesArchive, timeRanges, timeStampEndForOpenStates, filterConstraints);
        }


        /// <summary>
        /// Applies the same checks as CreateReader, but the reader it builds only counts or probes
        /// rows, so it takes no cache group and no end timestamp for open states.
        /// </summary>
        public IHdStatesFilesCounterReader CreateCounterReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            params IStatesFilterConstraint[] filterConstraints )
        {
            if( !fileMappings.Any() )
            {
                throw new ArgumentException( "No file mappings specified", nameof( fileMappings ) );
            }

            var fileVersion = fileMappings.First().FileVersion;
            if( fileMappings.Any( m => !Equals( m.FileVersion, fileVersion ) ) )
            {
                throw new ArgumentException( "File version is not the same for all file mappings", nameof( fileMappings ) );
            }

            // Uses the separate counter table; a version registered in only one of the two tables
            // would succeed in one method and throw in the other.
            if (!_counterBuilderConstructorByFileVersion.TryGetValue(fileVersion, out var constructorMethod))
            {
                throw new ArgumentException( "Unsupported file version [" + fileVersion + "]"); 
            }

            return constructorMethod(fileMappings, filesLock, statesToRetrieve, filesArchive, timeRanges, filterConstraints);
        }

        /// <summary>
        /// Shape of the factories held in _builderConstructorByFileVersion; its parameters mirror
        /// CreateReader so the arguments can be forwarded one to one.
        /// </summary>
        public delegate IHdStatesFilesReader HdStatesFilesReaderConstructorMethod(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
            StateEntityCacheGroup stateEntityCacheGroup,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            DateTime timeStampEndForOpenStates,
            params IStatesFilterConstraint[] filterConstraints
        );

        public delegate IHdStatesFilesCounterReader HdStatesFilesCounterReaderConstructorMethod(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesLock filesLock,
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve,
            IFilesArchive filesArchive,
            IEnumerable<TimeRange> timeRanges,
            params IStatesFilterConstraint[] filterConstraints
        );

        /// <summary>
        /// Both tables are written only in the static constructor and only read afterwards, so
        /// every lookup sees the same single entry.
        /// </summary>
        private static readonly Dictionary<Version, HdStatesFilesReaderConstructorMethod> _builderConstructorByFileVersion;
        private static readonly Dictionary<Version, HdStatesFilesCounterReaderConstructorMethod> _counterBuilderConstructorByFileVersion;

        static HdStatesFilesReaderBuilder()
        {
            _builderConstructorByFileVersion = new Dictionary<Version, HdStatesFilesReaderConstructorMethod>();

            _builderConstructorByFileVersion.Add( HdStatesFile.FileVersion,
                ( fileMappings, filesLock, statesToRetrieve, stateEntityCacheGroup, filesArchive, timeRanges, timeStampEndForOpenStates, filterConstraints ) =>
                {
                    // The reader's constructor takes statesToRetrieve and stateEntityCacheGroup
                    // first, so the delegate reorders its arguments here.
                    return new StatesFilesReader( statesToRetrieve, stateEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, timeStampEndForOpenStates, filterConstraints );
                } );

            _counterBuilderConstructorByFileVersion = new Dictionary<Version, HdStatesFilesCounterReaderConstructorMethod>();

            _counterBuilderConstructorByFileVersion.Add( HdStatesFile.FileVersion,
                ( fileMappings, filesLock, statesToRetrieve, filesArchive, timeRanges, filterConstraints ) =>
                {
                    // The counting reader takes filesArchive before filesLock and statesToRetrieve
                    // after timeRanges, so the delegate reorders its arguments to match.
                    return new HdStatesFilesReader( fileMappings, filesArchive, filesLock, timeRanges, statesToRetrieve, filterConstraints );
                } );
        }
    }
}
