/*
 * Reads version 4.0 DMS orbit rows from HD data files and turns each row into an orbit item
 * holding an X and a Y waveform. TryReadFileHeader must run first: at the start of a file it loads
 * the header and skips past it, and TryParse throws while no header is loaded. TryParse decodes
 * the fixed-size part of a row through TryParseRow. Unless only headers are wanted, it then reads
 * both waveforms from the file's variable-size data stream at the position stored in the row,
 * decoding them with the header's data format and scale range. Both waveforms share the row's
 * speed, timing, sampling, DC and CMV values and differ only in their flags.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsOrbitDataWithDeltaHdFileReader : global::AlraBex.DataRepository.Hd.Dms.DmsUnfilteredOrbitDataFilesReader
{
    #region constructors
    /// <summary>
    /// Passes every argument unchanged to the base reader.
    /// </summary>
    public DmsOrbitDataWithDeltaHdFileReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IDmsUnfilteredOrbitDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
        : base(
        fileMappings,
        filesArchive,
        filesLock,
        fileHeaderInformation,
        dataEntity,
        dataEntityCacheGroup,
        timeRanges,
        headerOnly,
        streamMode,
        filterConstraints)
    {
    }

    #endregion

    #region fields

    /// <summary>
    /// Layout version whose row size this reader uses; the matching factory reports the same 4.0.
    /// </summary>
    private static readonly Version _version = new Version(4, 0);

    /// <summary>
    /// Fixed byte length of one row, taken from the file definition's entry for 4.0, so the stored
    /// layout and the offsets parsed in TryParseRow must agree.
    /// </summary>
    protected override int RowSize { get; } = DmsOrbitDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsOrbitDataWithDeltaHdFileReader));
    /// <summary>
    /// Header of the file being read, loaded by TryReadFileHeader; its data format and scale range
    /// decode the waveforms. It stays null until the first header is read and is replaced whenever
    /// a file is read from its beginning.
    /// </summary>
    private DataHeaderWithDataFormat _header;

    #endregion

    #region methods

    /// <summary>
    /// Decodes the fixed part of a row at consecutive offsets and returns false at the first field
    /// that fails, after logging that field's name and offset. Fields after the failing one keep
    /// the defaults set below: NaN for floats, zero for flags, counts and the stream position, and
    /// zero delta times.
    /// </summary>
    internal static bool TryParseRow(
        byte[] rowBytesWithoutTimestamp,
        DateTime timestamp,
        out bool hasSpeed,
        out float startSpeedValue,
        out float endSpeedValue,
        out DmsDataFlags xWaveformDataFlags,
        out DmsDataFlags yWaveformDataFlags,
        out TimeSpan startDeltaTime,
        out TimeSpan endDeltaTime,
        out float startSamplingFrequency,
        out float endSamplingFrequency,
        out float startDcValue,
        out float endDcValue,
        out float startCmvValue,
        out float endCmvValue,
        out int pointCountPerRotation,
        out DateTime tachoTimestamp,
        out long positionInVariableSizeDataStream)
    {
        // Fields start at offset 8. Tracing the advances below: hasSpeed sits at 8, start speed at
        // 9, end speed at 13 and X flags at 17. Every later offset then shifts by 2 ×
        // sizeof(DmsDataFlags), and the stream position ends at 77 + 2 × sizeof(DmsDataFlags).
        var indexInRow = 8;

        startSpeedValue = float.NaN;
        endSpeedValue = float.NaN;
        xWaveformDataFlags = 0;
        yWaveformDataFlags = 0;
        startDeltaTime = default;
        endDeltaTime = default;
        startSamplingFrequency = float.NaN;
        endSamplingFrequency = float.NaN;
        startDcValue = float.NaN;
        endDcValue = float.NaN;
        startCmvValue = float.NaN;
        endCmvValue = float.NaN;
        pointCountPerRotation = 0;
        // endDeltaTime is still zero here, so the fallback tacho timestamp equals the row
        // timestamp; it is overwritten only if the tacho field is reached and parses.
        tachoTimestamp = new DateTime(timestamp.Ticks - endDeltaTime.Ticks);
        positionInVariableSizeDataStream = 0;

        // A single byte tells whether the row carries speed values; the offset then advances by
        // one.
        if (!rowBytesWithoutTimestamp.TryParseBoolean(indexInRow, out hasSpeed))
        {
            _logger.Error($"Could not parse startIsFiltered at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += 1;

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out startSpeedValue))
        {
            _logger.Error($"Could not parse startSpeedValue at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }


        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out endSpeedValue))
        {
            _logger.Error($"Could not parse endSpeedValue at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, indexInRow, out xWaveformDataFlags))
        {
            _logger.Error($"Could not parse xWaveformDataFlags at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        // Advancing by the enum's own size makes the layout follow the underlying type of
        // DmsDataFlags.
        indexInRow += sizeof(DmsDataFlags);

        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, indexInRow, out yWaveformDataFlags))
        {
            _logger.Error($"Could not parse yWaveformDataFlags at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(DmsDataFlags);

        if (!rowBytesWithoutTimestamp.TryParseTimeSpan(indexInRow, out startDeltaTime))
        {
            _logger.Error($"Could not parse startDeltaTime at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        // Each delta time occupies 8 bytes, hence the advance by sizeof(long).
        indexInRow += sizeof(long);

        if (!rowBytesWithoutTimestamp.TryParseTimeSpan(indexInRow, out endDeltaTime))
        {
            _logger.Error($"Could not parse endDeltaTime at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(long);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out startSamplingFrequency))
        {
            _logger.Error($"Could not parse startSamplingFrequency at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out endSamplingFrequency))
        {
            _logger.Error($"Could not parse endSamplingFrequency at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out startDcValue))
        {
            _logger.Error($"Could not parse startDcValue at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out endDcValue))
        {
            _logger.Error($"Could not parse endDcValue at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out startCmvValue))
        {
            _logger.Error($"Could not parse startCmvValue at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseFloat(indexInRow, out endCmvValue))
        {
            _logger.Error($"Could not parse endCmvValue at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(float);

        if (!rowBytesWithoutTimestamp.TryParseInt(indexInRow, out pointCountPerRotation))
        {
            _logger.Error($"Could not parse pointCountPerRotation at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(int);

        if (!rowBytesWithoutTimestamp.TryParseDateTime(indexInRow, out tachoTimestamp))
        {
            _logger.Error($"Could not parse tachoTimestamp at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        indexInRow += sizeof(long);

        // Offset into the file's variable-size data stream where this row's waveform samples are
        // read; TryParse passes it to TryParseVariableSizeDataRow.
        if (!rowBytesWithoutTimestamp.TryParseLong(indexInRow, out positionInVariableSizeDataStream))
        {
            _logger.Error($"Could not parse positionInVariableSizeDataStream at index {indexInRow} in byte[] with length {rowBytesWithoutTimestamp.Length}");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds one orbit item from a row. Returns false with a null item if the row fields, the
    /// waveform data or either waveform array cannot be obtained, and throws if no header has been
    /// read yet.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        if (_header == null)
        {
            throw new InvalidOperationException($"{nameof(TryReadFileHeader)} must be called before {nameof(TryParse)}");
        }

        // These stay null in header-only mode, which leads to the waveform items without samples
        // below.
        float[] xWaveformData = null;
        float[] yWaveformData = null;

        if (!TryParseRow(
            rowBytesWithoutTimestamp,
            timestamp,
            out var hasSpeed,
            out var startSpeedValue,
            out var endSpeedValue,
            out var xWaveformDataFlags,
            out var yWaveformDataFlags,
            out var startDeltaTime,
            out var endDeltaTime,
            out var startSamplingFrequency,
            out var endSamplingFrequency,
            out var startDcValue,
            out var endDcValue,
            out var startCmvValue,
            out var endCmvValue,
            out var pointCountPerRotation,
            out var tachoTimestamp,
            out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        if (!HeaderOnly)
        {
            // The variable-size data reader is chosen by file index, so the stored position refers
            // to the stream of the file this row came from.
            var variableSizeDataBinaryReader = GetVariableSizeDataBinaryReader(fileIndex);

            // Reads both waveforms from the stored position, decoding samples with the header's
            // data format and its scale range minimum and maximum.
            if (!TryParseVariableSizeDataRow(
                variableSizeDataBinaryReader,
                positionInVariableSizeDataStream,
                _header.DataFormat,
                _header.ScaleRange.Min,
                _header.ScaleRange.Max,
                out xWaveformData,
                out yWaveformData))
            {
                dataItem = null;
                return false;
            }

            // A successful read can still leave an array null; a row is accepted only when both
            // axes have samples.
            if (xWaveformData == null || yWaveformData == null)
            {
                dataItem = null;
                return false;
            }
        }

        var xWaveform = default(DmsWaveformDataItem);
        // Without samples the item carries only the entity and the timestamp; this is the
        // header-only path.
        if (xWaveformData == null)
        {
            xWaveform = new DmsWaveformDataItem((IDmsWaveformDataEntity)DataEntity.XWaveform, timestamp);
        }
        else
        {
            // Sampling settings come from the points per rotation and the start sampling
            // frequency; the end frequency is stored in the item but not used for the settings.
            xWaveform = new DmsWaveformDataItem(
                (IDmsWaveformDataEntity)DataEntity.XWaveform,
                timestamp,
                xWaveformData,
                DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                hasSpeed,
                startSpeedValue,
                endSpeedValue,
                startDeltaTime,
                endDeltaTime,
                startSamplingFrequency,
                endSamplingFrequency,
                startDcValue,
                endDcValue,
                startCmvValue,
                endCmvValue,
                xWaveformDataFlags,
                pointCountPerRotation,
                tachoTimestamp);
        }

        var yWaveform = default(DmsWaveformDataItem);
        if (yWaveformData == null)
        {
            yWaveform = new DmsWaveformDataItem((IDmsWaveformDataEntity)DataEntity.YWaveform, timestamp);
        }
        else
        {
            // Built exactly like the X waveform, but with the Y entity and the Y flags.
            yWaveform = new DmsWaveformDataItem(
                (IDmsWaveformDataEntity)DataEntity.YWaveform,
                timestamp,
                yWaveformData,
                DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                hasSpeed,
                startSpeedValue,
                endSpeedValue,
                startDeltaTime,
                endDeltaTime,
                startSamplingFrequency,
                endSamplingFrequency,
                startDcValue,
                endDcValue,
                startCmvValue,
                endCmvValue,
                yWaveformDataFlags,
                pointCountPerRotation,
                tachoTimestamp);
        }

        // Combines both axes under the orbit entity; the item and both waveforms share the row
        // timestamp.
        dataItem = new DmsOrbitDataItem(DataEntity, timestamp, xWaveform, yWaveform);

        return true;
    }

    /// <summary>
    /// Loads the header only when the current position is the start of a file and moves
    /// PositionInFile past it, so that row reading begins after the header bytes instead of
    /// treating them as a row. Anywhere else it returns true and keeps the header already loaded.
    /// Returns false, after logging, if the header cannot be read.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
            {
                _logger.Error($"Could not read {nameof(DataHeader)} at beginning of the file for {ReaderName}");
                return false;
            }

            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }

    #endregion
}
