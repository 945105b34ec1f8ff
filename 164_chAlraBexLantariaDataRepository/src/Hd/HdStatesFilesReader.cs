using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.StatesAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Counts or detects states-file rows that match the time ranges, the configuration node ids
    /// and the state values. Each row is two 8-byte timestamps followed by two 16-byte ids, 48
    /// bytes in all.
    /// </summary>
    internal class HdStatesFilesReader : HdFilesReader, IHdStatesFilesCounterReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger( "HdStatesFilesReader" );

        /// <summary>
        /// Null when no StateValuesConstraint is given, so every state value passes. An empty
        /// collection lets no row pass, since All on an empty sequence is true.
        /// </summary>
        private readonly IEnumerable<ILantariaStateValue> _stateValuesToLoad;

	    /// <summary>
	    /// Null means every configuration node passes. An empty set, from an empty
	    /// statesToRetrieve, lets no row pass.
	    /// </summary>
	    private readonly HashSet<Guid> _idToSearchFor;
		/// <summary>
		/// Zero means no limit. It stays zero unless a MostRecentConstraint or OldestConstraint
		/// with a positive Count is given; a Count of zero or less is ignored.
		/// </summary>
		private readonly int _maxNumberOfItemsToCount;

		
        protected override int RowSize => HdStatesFile.RowSize;

        protected IEnumerable<IStatesFilterConstraint> FilterConstraints { get; private set; }

        protected override bool ReadAllDataOfCurrentFileAccordingToTimeRanges => true;


        public HdStatesFilesReader( 
            IEnumerable<IHdFileMapping> fileMappings, 
            IFilesArchive filesArchive, 
            IFilesLock filesLock, 
            IEnumerable<TimeRange> timeRanges, 
            IEnumerable<ILantariaStateEntityIdentifier> statesToRetrieve, 
            params IStatesFilterConstraint[] filterConstraints )
            : base( 
                filesArchive,
                filesLock,
                HdFileHeaderInformationProvider.StatesFileHeaderInformation,
                timeRanges,
                true,
                FileArchiveStreamMode.MemoryStream, 
                fileMappings.ToArray() )
        {
            this.FilterConstraints = filterConstraints;
            // Only the first StateValuesConstraint is used; any further ones have no effect.
            StateValuesConstraint stateValuesToLoadConstraint = filterConstraints.OfType<StateValuesConstraint>().FirstOrDefault();
            this._stateValuesToLoad = stateValuesToLoadConstraint?.StateValues;

            _idToSearchFor = statesToRetrieve == null ? null : new HashSet<Guid>( statesToRetrieve.Select( s => s.Id ) );
			
	        MostRecentConstraint mostRecentElementConstraint = filterConstraints.OfType<MostRecentConstraint>().FirstOrDefault();
	        OldestConstraint oldestElementConstraint = filterConstraints.OfType<OldestConstraint>().FirstOrDefault();
	        
			// The two limits exclude each other, so having both is rejected before any file is
			// read.
			if( mostRecentElementConstraint != null && oldestElementConstraint != null )
	        {
		        throw new InvalidOperationException( "Can't have mostRecentElementConstraint and latestElementConstraint" );
	        }

			if( mostRecentElementConstraint != null && mostRecentElementConstraint.Count > 0 )
			{
				this._maxNumberOfItemsToCount = mostRecentElementConstraint.Count;
			}
	        else if( oldestElementConstraint != null && oldestElementConstraint.Count > 0 )
	        {
		        this._maxNumberOfItemsToCount = oldestElementConstraint.Count;
	        }
		}



		/// <summary>
		/// Returns the number of matching rows across all files, stopping early once the limit from
		/// the constructor is reached. Returns 0 when there is nothing to read.
		/// </summary>
		public long Count()
		{
			long itemCount = 0;
			do
			{
				if( !this.TryGoToNextDataToRead( out DateTime timestampBegin, out DateTime timestampEnd ) )
				{
					// No more data to read.
					break;
				}

				// Does row's timeStamp in file match the time ranges ?
				if( TimeRanges.All( r => !r.IsTimeRangeOverlaping( timestampBegin, timestampEnd ) ) )
				{
					// Goes to next row of the file ( if exists ).
					if( this.TryMoveToNextRow( 16 ) == false )
					{
						break;
					}

					continue;
				}

				// Read next item only if item is relevant in time range.
				this.PositionInFile += RowSize - 16;

				// Read configuration node Id.
				if( !HdHelper.TryDeserializeGuid( this.CurrentBinaryReader, out Guid configurationNodeId ) )
				{
					_logger.Error( "Error occured when trying to read next state value id from row timeStamp range [ " + timestampBegin + " ; " + timestampEnd + " ]. Skip to next item to be read", Array.Empty<object>() );

					// Try to go to next item in file.
					if( this.TryMoveToNextRow( 32 ) == false )
					{
						break;
					}

					continue;
				}

				// Filter on configurationNodeId id.
				if( this._idToSearchFor == null || this._idToSearchFor.Contains( configurationNodeId ) )
				{
					// Read StateValue Id.
					if( !HdHelper.TryDeserializeGuid( this.CurrentBinaryReader, out Guid stateValueId ) )
					{
						_logger.Error( "Error occured when trying to read state value from row timeStamp range [ " + timestampBegin + " ; " + timestampEnd + " ] for configuration node " + configurationNodeId + ". Skip to next item to be read", Array.Empty<object>() );

						// Try to go to next item in file.
						if( this.TryMoveToNextRow( 64 ) == false )
						{
							break;
						}

						continue;
					}

					// Filter on state values.
					if( this._stateValuesToLoad != null && this._stateValuesToLoad.All( v => !v.Id.Equals( stateValueId ) ) )
					{
						continue;
					}

					// This item matches the requested, include it.
					itemCount++;

					// With a limit of 3, the third match ends the loop and 3 is returned, even if
					// later rows would also match.
					if( this._maxNumberOfItemsToCount > 0 && itemCount == this._maxNumberOfItemsToCount )
					{
						// Item has max configured. Stopping to read from file.
						break;
					}

					continue;
				}

				// Skip the state value id and go to next item in file.
				this.CurrentBinaryReader.BaseStream.Seek( sizeof( long ) * 2, SeekOrigin.Current );
			}
			while( true );

			return itemCount;
		}


		/// <summary>
		/// Applies the same filtering as Count but returns true at the first matching row, so no
		/// limit applies here. Returns false when every file is exhausted without a match.
		/// </summary>
		public bool HasItems()
		{
			do
			{
				if( !this.TryGoToNextDataToRead( out DateTime timestampBegin, out DateTime timestampEnd ) )
				{
					// No more data to read.
					break;
				}

				// Does row's timeStamp in file match the time ranges ?
				if( TimeRanges.All( r => !r.IsTimeRangeOverlaping( timestampBegin, timestampEnd ) ) )
				{
					// Goes to next row of the file ( if exists ).
					if( this.TryMoveToNextRow( 16 ) == false )
					{
						break;
					}

					continue;
				}

				// Read next item only if item is relevant in time range.
				this.PositionInFile += RowSize - 16;

				// Read configuration node Id.
				if( !HdHelper.TryDeserializeGuid( this.CurrentBinaryReader, out Guid configurationNodeId ) )
				{
					_logger.Error( "Error occured when trying to read next state value id from row timeStamp range [" + timestampBegin + " ; " + timestampEnd + " ].", Array.Empty<object>() );

					// Try to go to next item in file.
					if( this.TryMoveToNextRow( 32 ) == false )
					{
						break;
					}

					continue;
				}

				// Filter on configurationNodeId id.
				if( this._idToSearchFor == null || this._idToSearchFor.Contains( configurationNodeId ) )
				{
					// Read StateValue Id.
					if( !HdHelper.TryDeserializeGuid( this.CurrentBinaryReader, out Guid stateValueId ) )
					{
						_logger.Error( "Error occured when trying to read state value from row timeStamp range [" + timestampBegin + " ; " + timestampEnd + " ] for configuration node " + configurationNodeId + ".", Array.Empty<object>() );

						// Try to go to next item in file.
						if( this.TryMoveToNextRow( 48 ) == false )
						{
							break;
						}

						continue;
					}

					// Filter on state value.
					if( this._stateValuesToLoad != null && this._stateValuesToLoad.All( v => !v.Id.Equals( stateValueId ) ) )
					{
						continue;
					}

					// This item matches the requested.
					return true;
				}

                // Skip the state value id and go to next item in file.
                this.CurrentBinaryReader.BaseStream.Seek( sizeof( long ) * 2, SeekOrigin.Current );
            }
            while( true );

            return false;
        }


        /// <summary>
        /// Only the start of a file carries the header. Returning false makes the base reader skip
        /// the whole file instead of reading a broken header as rows.
        /// </summary>
        protected override bool TryReadFileHeader()
      {
         if( this.IsBeginningOfFile() )
         {
            // Read header.
            if( !HdStatesFileHeaderInformation.TryReadHeader( this.CurrentBinaryReader, out HdStatesHeader _ ) )
            {
               _logger.Error( "Error occured when trying to read header from " + this.ReaderName + ". Skip to next file to be read", Array.Empty<object>() );

               // Goes to next file, if exists.
               return false;
            }

            // Skip the header.
            this.PositionInFile += this.HeaderSizeInBytes;
         }

         return true;
      }
   }
}
