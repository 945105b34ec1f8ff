using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.StatesAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Header informations for State file raw
    /// 
    /// ==============================================================
    /// TYPE        DESCRIPTION
    /// ==============================================================
    /// 16bytes	    Header type identifier
    /// 8bytes	    Version of the file
    /// 4bytes	    Revision of the file
    /// 8bytes	    Timestamp of the oldest data in interval (UTC ticks)
    /// 8bytes	    Timestamp of the newest data in interval (UTC ticks)
    /// 
    /// Total: 44bytes
    /// 
    /// </summary>
    public class HdStatesFileHeaderInformation : HdFileHeaderInformation
    {
        #region Fields

        /// <summary>
        /// Header identifier of current file format
        /// </summary>
        private static readonly Guid m_typeIdentifier = new Guid( "8184CC97-B3E9-452e-BE8D-CA94F8B54E29" );

        /// <summary>
        /// Logger for this file
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger( "HdStatesFileHeaderInformation" );

        #endregion

        #region Constants

        /// <summary>
        /// Sum of the layout above: 16 + 8 + 4 + 8 + 8 = 44 bytes. Change it together with
        /// WriteHeader and TryReadHeader.
        /// </summary>
        public const int HEADER_SIZE = 44;

        #endregion
        #region Properties

        #region Overrides of HdFileHeaderInformation

        /// <summary>
        /// Identifier of current header format
        /// </summary>
        public override Guid HeaderTypeIdentifier => m_typeIdentifier;

        /// <summary>
        /// Total size in bytes of the header
        /// </summary>
        public override int HeaderSize => HEADER_SIZE;

        #endregion

        #endregion

        #region Methods


        /// <summary>
        /// Write the header
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="header"></param>
        public static void WriteHeader( BinaryWriter binaryWriter, HdStatesHeader header )
        {
            // A null Revision is written as 0.
            WriteHeader( binaryWriter, header.FileTypeIdentifier, header.FileVersion, header.Revision ?? default, header.OldestDataTimestamp, header.NewestDataTimestamp );
        }

        /// <summary>
        /// Write the file header
        /// </summary>
        /// <param name="binaryWriter"></param>
        /// <param name="fileTypeIdentifier"></param>
        /// <param name="fileVersion"></param>
        /// <param name="revision"></param>
        /// <param name="oldestDataTimestamp"></param>
        /// <param name="newestDataTimestamp"></param>
        public static void WriteHeader( BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, int revision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp )
        {
            // The field order here is the on-disk layout and must match the read order in
            // TryReadHeader exactly.
            HdHelper.SerializeGuid( binaryWriter, fileTypeIdentifier );
            HdHelper.SerializeVersion( binaryWriter, fileVersion );
            // BinaryWriter.Write(int) emits 4 bytes, filling the revision slot of the layout.
            binaryWriter.Write( revision );

            HdHelper.SerializeDateTime( binaryWriter, oldestDataTimestamp );
            HdHelper.SerializeDateTime( binaryWriter, newestDataTimestamp );

            _logger.Debug( "States header successfully written into file. Header content: Identifier={0};Version={1};Revision={2};OldestDataTimestamp={3};NewestDataTimestamp={4};",
                fileTypeIdentifier, fileVersion, revision, oldestDataTimestamp, newestDataTimestamp );
        }

        /// <summary>
        /// Try to read the header
        /// </summary>
        /// <param name="binaryReader"></param>
        /// <param name="header"></param>
        public static bool TryReadHeader( BinaryReader binaryReader, out HdStatesHeader header )
        {
            // Stays null on every failure path, so callers must check the return value before
            // using header.
            header = null;

            // Fields are read in the same order WriteHeader writes them. The first field that
            // fails ends the read with false.
            if( !HdHelper.TryDeserializeGuid( binaryReader, out Guid fileVersionId ) )
            {
                _logger.Error( "Unable to read file type identifier" );
                return false;
            }

            if( !HdHelper.TryDeserializeVersion( binaryReader, out Version fileVersion ) )
            {
                _logger.Error( "Unable to read file version" );
                return false;
            }

            if( !HdHelper.TryDeserializeInt( binaryReader, out int revision ) )
            {
                _logger.Error( "Unable to read file revision" );
                return false;
            }

            if( !HdHelper.TryDeserializeDateTime( binaryReader, out DateTime oldestDataTimestamp, false ) )
            {
                _logger.Error( "Unable to read oldest data timestamp" );
                return false;
            }

            if( !HdHelper.TryDeserializeDateTime( binaryReader, out DateTime newestDataTimestamp, false ) )
            {
                _logger.Error( "Unable to read newest data timestamp" );
                return false;
            }

            _logger.Debug( "States header successfully read. Header content: Identifier={0};Version={1};Revision={2};OldestDataTimestamp={3};NewestDataTimestamp={4};",
                fileVersionId, fileVersion, revision, oldestDataTimestamp, newestDataTimestamp );

            header = new HdStatesHeader( fileVersionId, fileVersion, revision, oldestDataTimestamp, newestDataTimestamp );
            return true;
        }
        #endregion
    }
}
