/*
 * Turns stored stator-shape waveform rows into data items. The base reader calls
 * TryReadFileHeader, which reads the header holding the data format and scale range at the start
 * of each file. It then calls TryParse for each row, which decodes the fixed fields and, unless
 * only headers are wanted, follows the stored offset into the variable-size stream for sample
 * values and probe numbers. The header field is state shared between the two calls, so a row
 * cannot be parsed before some header has been read.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroStatorShapeWaveformDataFileReader(
    IEnumerable<IHdFileMapping> fileMappings,
    IFilesArchive filesArchive,
    IFilesLock filesLock,
    IFileHeaderInformation fileHeaderInformation,
    HydroWaveformDataEntity dataEntity,
    DataEntityCacheGroup dataEntityCacheGroup,
    IEnumerable<TimeRange> timeRanges,
    bool headerOnly,
    FileArchiveStreamMode streamMode,
    params IDataFilterConstraint[] filterConstraints
) : HdDynamicDataFilesReader<HydroWaveformDataEntity>( fileMappings,
    filesArchive,
    filesLock,
    fileHeaderInformation,
    dataEntity,
    dataEntityCacheGroup,
    timeRanges,
    headerOnly,
    streamMode,
    filterConstraints )
{
    /// <summary>
    /// Replaced whenever a file is read from its beginning; later rows of that file use its format
    /// and scale range.
    /// </summary>
    private DataHeaderWithDataFormat _header;
    private static readonly Logger _logger = LoggerProvider.GetLogger( typeof(HydroStatorShapeWaveformDataFileReader).FullName );
    protected override int RowSize => HydroStatorShapeWaveformDataFile.RowSize;

    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader( CurrentBinaryReader, out _header ))
            {
                _logger.Error( $"Failed to read header from {ReaderName}" );
                return false;
            }

            // Moves the tracked position past the header so that row reading starts at the first
            // row.
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }

    protected override bool TryParse( DateTime timestamp,
        byte[] rowBytesWithoutTimestamp,
        int fileIndex,
        out ILantariaDataItem dataItem )
    {
        if (_header == null)
        {
            throw new InvalidOperationException( "Header is not set" );
        }

        // The stored minimum, maximum, mean and standard deviation are discarded here, and the
        // item is built without them.
        if (!HydroStatorShapeWaveformDataFile.TryParseRow( rowBytesWithoutTimestamp,
                out var sampleSettings,
                out var hasSpeed,
                out var speed,
                out var minimumGapValue,
                out var minGapAngle,
                out var minGapPoleNumber,
                out var maximumGapValue,
                out var maxGapAngle,
                out var maxGapPoleNumber,
                out var averageGapValue,
                out var statorRoundnessValue,
                out var eccentricityAmp,
                out var eccentricityPhase,
                out var ellipticityAmp,
                out var ellipticityPhase,
                out var rotationDirection,
                out var flags,
                out _,
                out _,
                out _,
                out _,
                out var variableSizeDataStreamPosition ) )
        {
            dataItem = null;
            LogRowParseError( _logger, timestamp, fileIndex );
            return false;
        }

        float[] values = null;
        int[] briletroProbeNumbers = null;
        // With HeaderOnly set, the variable-size stream is not touched and values stays null.
        if (!HeaderOnly &&
            !HydroStatorShapeWaveformDataFile.TryParseVariableSizeDataRow(
                GetVariableSizeDataBinaryReader( fileIndex ),
                variableSizeDataStreamPosition,
                _header.DataFormat,
                _header.ScaleRange.Min,
                _header.ScaleRange.Max,
                out values,
                out briletroProbeNumbers ) )
        {
            dataItem = null;
            return false;
        }

        // A null values array yields a minimal item carrying only the entity, the timestamp and
        // the rotation direction; the speed, gap, roundness and polar values read from the row are
        // not passed on.
        if (values == null)
        {
            dataItem = new HydroStatorShapeWaveformDataItem( DataEntity, timestamp )
                {
                    RotationDirection = rotationDirection
                };
        }
        else
        {
            // Speed becomes null when the row's flag says there is none, and the stored speed
            // float is then ignored. Each amplitude and phase pair becomes one polar value.
            dataItem = new HydroStatorShapeWaveformDataItem( DataEntity,
                    timestamp,
                    flags,
                    sampleSettings,
                    values,
                    briletroProbeNumbers,
                    hasSpeed ? speed : null,
                    minimumGapValue,
                    minGapAngle,
                    minGapPoleNumber,
                    maximumGapValue,
                    maxGapAngle,
                    maxGapPoleNumber,
                    averageGapValue,
                    statorRoundnessValue,
                    new LantariaPolarValue( eccentricityAmp, eccentricityPhase ),
                    new LantariaPolarValue( ellipticityAmp, ellipticityPhase ) )
                {
                    RotationDirection = rotationDirection
                };
        }

        return true;
    }
}
