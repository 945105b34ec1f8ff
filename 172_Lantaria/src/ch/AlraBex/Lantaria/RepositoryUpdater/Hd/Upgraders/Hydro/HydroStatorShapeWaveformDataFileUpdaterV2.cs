/*
 * Upgrades stator-shape waveform files from version 2.0 to 3.0 by copying them into a new stream.
 * The header is read field by field and written back unchanged except for its version. Each
 * following 86-byte row is then split into a 38-byte part and a 48-byte part, with two NaN floats
 * and a zero int inserted between them, giving 98-byte rows. TryReadHeader and WriteHeader use the
 * same field order, and the variable-size file streams are passed in but neither read nor written
 * here.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.RepositoryUpdater.Hd.Upgraders.Hydro;

internal partial class HydroStatorShapeWaveformDataFileUpdaterV2 : HdDataRepositoryDataFileUpdater
{
    /// <summary>
    /// Bytes the old header occupies; currentPosition is advanced by this amount by hand because
    /// the loop counts consumed bytes itself instead of asking the stream.
    /// </summary>
    private const int HEADER_SIZE_V2 = 57;
    private static readonly Version _fromVersion = new Version(2, 0);
    private static readonly Version _toVersion = new Version(3, 0);
    public override bool RequireVariableSizeFile { get; } = true;

    public HydroStatorShapeWaveformDataFileUpdaterV2() : base( _fromVersion,
        _toVersion,
        HydroDataRepositoryContentIdentifierProvider.HydroStatorShapeWaveformDataRepositoryContentIdentifier ) { }

    /// <summary>
    /// currentPosition counts the bytes of the old file consumed so far, and the row loop stops
    /// once it reaches the old stream's length.
    /// </summary>
    protected override bool SetNewFileContentToNewStream( IHdDataRepository dataRepository,
        string                               filePath,
        string                               variableSizeFilePath,
        Stream                               streamOfFileToUpdate,
        Stream                               streamContainingTheNewContentOfFile,
        Stream                               streamOfVariableSizeDataFileToUpdate,
        Stream                               streamContainingTheNewContentOfVariableSizeDataFile )
    {
        if (streamOfFileToUpdate == null)
        {
            throw new ArgumentNullException( nameof(streamOfFileToUpdate) );
        }

        if (streamContainingTheNewContentOfFile == null)
        {
            throw new ArgumentNullException( nameof(streamContainingTheNewContentOfFile) );
        }

        var oldFileStreamReader = new BinaryReader( streamOfFileToUpdate );
        var newFileStreamWriter = new BinaryWriter( streamContainingTheNewContentOfFile );

        long currentPosition = 0;
        // Reading starts at the beginning of the old stream, wherever that stream was positioned
        // before.
        oldFileStreamReader.BaseStream.Seek( currentPosition, SeekOrigin.Begin );
        var streamLength = streamOfFileToUpdate.Length;

        // The old version value is discarded, and the new header receives _toVersion instead.
        if (!TryReadHeader( oldFileStreamReader,
                out var contentTypeIdentifier,
                out _,
                out var dataEntityId,
                out var dataEntityRevision,
                out var oldestDataTimestamp,
                out var newestDataTimestamp,
                out var dataFormat,
                out var minRange,
                out var maxRange ))

        {
            _logger.Error( "Failed to read header from " + filePath );
            return false;
        }

        currentPosition += HEADER_SIZE_V2;
        WriteHeader( newFileStreamWriter,
            contentTypeIdentifier,
            _toVersion,
            dataEntityId,
            dataEntityRevision,
            oldestDataTimestamp,
            newestDataTimestamp,
            dataFormat,
            minRange,
            maxRange );

        while (currentPosition < streamLength)
        {
            try
            {
                // Each row is read as 38 bytes before the insertion point and 48 after it, 86 in
                // total, matching the row size declared by the 1.0 to 2.0 upgrader.
                var part1 = oldFileStreamReader.ReadBytes( _sizeOfPart1 );
                currentPosition += _sizeOfPart1;

                var part2 = oldFileStreamReader.ReadBytes( _sizeOfPart2 );
                currentPosition += _sizeOfPart2;

                newFileStreamWriter.Write( part1 );
                // The 12 inserted bytes are two NaN floats and an int 0, so an 86-byte row becomes
                // 38 + 12 + 48 = 98 bytes.
                newFileStreamWriter.Write( float.NaN );
                newFileStreamWriter.Write( float.NaN );
                newFileStreamWriter.Write( 0 );
                newFileStreamWriter.Write( part2 );
            }
            catch (Exception exception)
            {
                _logger.Error( exception );
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Reads the header fields in stored order and returns false at the first field that cannot be
    /// read, leaving the later outputs at the defaults set first.
    /// </summary>
    private static bool TryReadHeader( BinaryReader binaryReader,
        out Guid         fileTypeIdentifier,
        out Version      fileVersion,
        out int          dataEntityId,
        out int          dataEntityRevision,
        out DateTime     oldestDataTimestamp,
        out DateTime     newestDataTimestamp,
        out HdDataFormat dataFormat,
        out float        rangeMin,
        out float        rangeMax )
    {
        fileVersion = null;
        dataEntityId = 0;
        dataEntityRevision = 0;
        oldestDataTimestamp = newestDataTimestamp = default;
        dataFormat = default;
        rangeMin = rangeMax = float.NaN;

        if (!HdHelper.TryDeserializeGuid( binaryReader, out fileTypeIdentifier ) ||
            !HdHelper.TryDeserializeVersion( binaryReader, out fileVersion ) ||
            !HdHelper.TryDeserializeInt( binaryReader, out dataEntityId ) ||
            !HdHelper.TryDeserializeInt( binaryReader, out dataEntityRevision ) ||
            !HdHelper.TryDeserializeDateTime( binaryReader, out oldestDataTimestamp ) ||
            !HdHelper.TryDeserializeDateTime( binaryReader, out newestDataTimestamp ) ||
            !HdHelper.TryDeserializeByte( binaryReader, out var dataFormatValue ) ||
            !HdHelper.TryDeserializeFloat( binaryReader, out rangeMin ) ||
            !HdHelper.TryDeserializeFloat( binaryReader, out rangeMax ))
        {
            return false;
        }

        // The stored byte is cast without a range check, so any value becomes an HdDataFormat.
        dataFormat = (HdDataFormat)dataFormatValue;
        return true;
    }

    /// <summary>
    /// Writes the fields in exactly the order TryReadHeader reads them, so the header it produces
    /// parses with the same layout.
    /// </summary>
    private static void WriteHeader( BinaryWriter       binaryWriter,
        Guid           fileTypeIdentifier,
        Version        fileVersion,
        int            dataEntityId,
        int            dataEntityRevision,
        DateTime       oldestDataTimestamp,
        DateTime       newestDataTimestamp,
        HdDataFormat   dataFormat,
        float          rangeMin,
        float          rangeMax )
    {
        HdHelper.SerializeGuid( binaryWriter, fileTypeIdentifier );
        HdHelper.SerializeVersion( binaryWriter, fileVersion );
        binaryWriter.Write( dataEntityId );
        binaryWriter.Write( dataEntityRevision );
        HdHelper.SerializeDateTime( binaryWriter, oldestDataTimestamp );
        HdHelper.SerializeDateTime( binaryWriter, newestDataTimestamp );
        binaryWriter.Write( (byte)dataFormat );
        binaryWriter.Write( rangeMin );
        binaryWriter.Write( rangeMax );
    }
    private static readonly Logger _logger = LoggerProvider.GetLogger( typeof(HydroStatorShapeWaveformDataFileUpdaterV2).FullName );
    /// <summary>
    /// Split point and remainder of a 2.0 row; the two must sum to the old row size of 86.
    /// </summary>
    private static readonly int _sizeOfPart1 = 38;
    private static readonly int _sizeOfPart2 = 48;
}
