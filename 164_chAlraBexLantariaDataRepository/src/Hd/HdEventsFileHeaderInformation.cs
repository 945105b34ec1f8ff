/*
 * Writes and reads the fixed header at the start of an events file. The header holds a file type
 * GUID, a file version, a revision number and the oldest and newest data timestamps, in that
 * order. WriteHeader and TryReadHeader must keep the same field order and sizes, because readers
 * rely on HEADER_SIZE to skip to the first row. Reading stops at the first field that fails, logs
 * which field it was and reports failure without a partial header.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.EventsAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  public class HdEventsFileHeaderInformation : HdFileHeaderInformation
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(/*MIPKEY:{*/"HdEventsFileHeaderInformation" /*}*/);//MIPKEY:TXT
    /// <summary>
    /// Returned by HeaderTypeIdentifier to tell this header layout apart from other
    /// HdFileHeaderInformation layouts.
    /// </summary>
    private static readonly Guid m_typeIdentifier = new Guid(/*MIPKEY:{*/"b9f4c54b53de4a36812d39cee39696e5" /*}*/);//MIPKEY:TXT

    /// <summary>
    /// 16 + 4 + 4 + 2 * 8 = 40 bytes: a 16-byte GUID, two 4-byte terms for the version and the
    /// revision, and two 8-byte timestamps. Any field added to WriteHeader must be counted here, or
    /// readers will start the first row at the wrong offset.
    /// </summary>
    public const int HEADER_SIZE = 16 + 4 + 4 + 2 * 8;

    public override int HeaderSize
    {
      get
      {
        return HEADER_SIZE;
      }
    }

    public override Guid HeaderTypeIdentifier
    {
      get
      {
        return m_typeIdentifier;
      }
    }

    public static void WriteHeader( BinaryWriter binaryWriter, HdEventsHeader header )
    {
      // A header with no revision is written as revision 0, so a written header can never be read
      // back with a null revision.
      WriteHeader( binaryWriter, header.FileTypeIdentifier, header.FileVersion, header.Revision ?? 0, header.OldestDataTimestamp, header.NewestDataTimestamp );
    }

    public static void WriteHeader( BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, int revision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp )
    {
      HdHelper.SerializeGuid( binaryWriter, fileTypeIdentifier );
      HdHelper.SerializeVersion( binaryWriter, fileVersion );
      // The revision is written as a 4-byte int, the same size TryDeserializeInt reads back.
      binaryWriter.Write( revision );
      HdHelper.SerializeDateTime( binaryWriter, oldestDataTimestamp );
      HdHelper.SerializeDateTime( binaryWriter, newestDataTimestamp );
      _logger.Debug(/*MIPKEY:{*/"Wrote header: [type identifier: {0}; version: {1}; revision: {2}; oldest data TS: {3}; newest data TS: {4}]." /*}*/, fileTypeIdentifier, fileVersion, revision, oldestDataTimestamp, newestDataTimestamp);//MIPKEY:TXT
    }

    public static bool TryReadHeader( BinaryReader binaryReader, out HdEventsHeader header )
    {
      // Set first so that every early return leaves the out value null.
      header = null;
      Guid fileTypeIdentifier;
      if ( !HdHelper.TryDeserializeGuid( binaryReader, out fileTypeIdentifier ) )
      {
        _logger.Error(/*MIPKEY:{*/"Unable to read header file type identifier." /*}*/);//MIPKEY:TXT
        return false;
      }
      Version fileVersion;
      if ( !HdHelper.TryDeserializeVersion( binaryReader, out fileVersion ) )
      {
        _logger.Error(/*MIPKEY:{*/"Unable to read header file version." /*}*/);//MIPKEY:TXT
        return false;
      }
      int revision;
      if ( !HdHelper.TryDeserializeInt( binaryReader, out revision ) )
      {
        _logger.Error(/*MIPKEY:{*/"Unable to read header revision." /*}*/);//MIPKEY:TXT
        return false;
      }
      DateTime oldestDataTimestamp;
      if ( !HdHelper.TryDeserializeDateTime( binaryReader, out oldestDataTimestamp, false ) )
      {
        _logger.Error(/*MIPKEY:{*/"Unable to read header oldest data timestamp." /*}*/);//MIPKEY:TXT
        return false;
      }
      DateTime newestDataTimestamp;
      if ( !HdHelper.TryDeserializeDateTime( binaryReader, out newestDataTimestamp, false ) )
      {
        _logger.Error(/*MIPKEY:{*/"Unable to read header newest data timestamp." /*}*/);//MIPKEY:TXT
        return false;
      }
      _logger.Debug(/*MIPKEY:{*/"Read header: [type identifier: {0}; version: {1}; revision: {2}; oldest data TS: {3}; newest data TS: {4}]." /*}*/, fileTypeIdentifier, fileVersion, revision, oldestDataTimestamp, newestDataTimestamp);//MIPKEY:TXT
      // The header is built only after all five fields have been read, so a truncated header never
      // yields a half-filled object.
      header = new HdEventsHeader( fileTypeIdentifier, fileVersion, revision, oldestDataTimestamp, newestDataTimestamp );
      return true;
    }
  }
}
