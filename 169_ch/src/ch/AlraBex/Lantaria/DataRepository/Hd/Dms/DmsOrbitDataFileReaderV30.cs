/*
 * Reads version 3.0 DMS orbit data files. Each fixed-size row holds rotation metadata and an
 * offset into a separate variable-size stream where the X and Y waveform samples are stored.
 * TryReadFileHeader must run before any rows are parsed: at the start of a file it stores the
 * formatted header, and TryParse throws if no header is present. TryParse decodes a row through
 * TryParseRow. Unless only headers are requested, it then loads both waveforms using the header's
 * data format and scale range. It wraps the two waveforms in waveform items and combines them into
 * one orbit item.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsOrbitDataFileReaderV30 : global::AlraBex.DataRepository.Hd.Dms.DmsUnfilteredOrbitDataFilesReader
{
    #region Private Fields

    /// <summary>
    /// Key into the file definition's version table; RowSize uses it to pick the 3.0 row length.
    /// </summary>
    private static readonly Version _version = new(3, 0);
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(3129));

    #endregion

    #region Private Properties

    /// <summary>
    ///     The formatted file header of this file
    /// </summary>
    private DataHeaderWithDataFormat? _header;

    #endregion

    #region Protected Properties

    /// <summary>
    ///     Gets the size of a row in the file
    /// </summary>
    /// <value>The size of a row.</value>
    protected override int RowSize { get; } = DmsOrbitDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

    #endregion

    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="DmsOrbitDataFileReaderV30" /> class.
    /// </summary>
    /// <param name="fileMappings">File mappings that identify the files.</param>
    /// <param name="filesArchive">The interaction interface to the files where the data is stored.</param>
    /// <param name="filesLock">Lock object for unfinished (uncompressed) files.</param>
    /// <param name="fileHeaderInformation">The file header information.</param>
    /// <param name="dataEntity">Entity that defines the Orbit data to be read.</param>
    /// <param name="dataEntityCacheGroup">The group that defines if and how the data that was read should be cached.</param>
    /// <param name="timeRanges">List of time ranges to be read.</param>
    /// <param name="headerOnly">if set to <c>true</c> only header information is requested and the read operation can be
    /// shortened.</param>
    /// <param name="streamMode">The read mode of a <see cref="FileArchiveStream" />.</param>
    /// <param name="filterConstraints">The filter constraints to apply to the reader's output.</param>
    public DmsOrbitDataFileReaderV30(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
        IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDmsUnfilteredOrbitDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly,
        FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(
        fileMappings, filesArchive, filesLock,
        fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode,
        filterConstraints)
    {
    }

    #endregion

    #region Protected Methods

    /// <summary>
    ///     Tries to parse the row.
    /// </summary>
    /// <returns><c>true</c> if the row was parsed successfully, <c>false</c> otherwise.</returns>
    internal static bool TryParseRow(byte[] rowBytesWithoutTimestamp, DateTime timestamp, out bool hasSpeed,
        out float startSpeedValue, out float endSpeedValue, out DmsDataFlags xWaveformDataFlags,
        out DmsDataFlags yWaveformDataFlags, out TimeSpan startDeltaTime,
        out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency,
        out float startDcValue,
        out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation,
        out long positionInVariableSizeDataStream)
    {
        // Parsing starts at byte 8, so the first 8 bytes of the row are not read by this method.
        var startIndex = 8;

        // Every output is preset so that all of them are assigned even on an early false return.
        // Fields after the one that failed stay NaN, default or zero.
        startSpeedValue = endSpeedValue = float.NaN;
        xWaveformDataFlags = yWaveformDataFlags = default;
        startDeltaTime = endDeltaTime = default;
        startSamplingFrequency = endSamplingFrequency = float.NaN;
        startDcValue = endDcValue = startCmvValue = endCmvValue = float.NaN;
        pointCountPerRotation = 0;
        positionInVariableSizeDataStream = 0;

        // Fields are read strictly in file order. Each failure logs the offset and buffer length
        // and stops, so the offset in the log shows which field overran the row.
        if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, startIndex, out hasSpeed))
        {
            _logger.Error($"The 'HasSpeed' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        // The flag takes 1 byte, so the start speed is at 9, the end speed at 13, and the X flags
        // at 17.
        startIndex += 1;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startSpeedValue))
        {
            _logger.Error($"The 'Speed (x) value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endSpeedValue))
        {
            _logger.Error($"The 'Speed (y) value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, startIndex, out xWaveformDataFlags))
        {
            _logger.Error($"The 'Data Flags (x)' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        // The two flag fields are 4 bytes each, so the Y flags are at 21 and the start delta time
        // is at 25.
        startIndex += 4;
        if (!HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, startIndex, out yWaveformDataFlags))
        {
            _logger.Error($"The 'Data Flags (y)' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, startIndex, out startDeltaTime))
        {
            _logger.Error($"The 'Start Delta Time' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        // Delta times take 8 bytes each: the end delta is at 33 and the start sampling frequency
        // is at 41.
        startIndex += 8;
        if (!HdHelper.TryParseTimeSpan(rowBytesWithoutTimestamp, startIndex, out endDeltaTime))
        {
            _logger.Error($"The 'End Delta Time' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 8;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startSamplingFrequency))
        {
            _logger.Error($"The 'Starting Sampling Frequency' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endSamplingFrequency))
        {
            _logger.Error($"The 'Ending Sampling Frequency' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        // The four-byte floats continue: start DC at 49, end DC at 53, start CMV at 57 and end CMV
        // at 61, then the point count at 65.
        startIndex += 4;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startDcValue))
        {
            _logger.Error($"The 'Starting DC Value' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endDcValue))
        {
            _logger.Error($"The 'Ending DC Value' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out startCmvValue))
        {
            _logger.Error($"The 'Starting CMV Value' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseFloat(rowBytesWithoutTimestamp, startIndex, out endCmvValue))
        {
            _logger.Error($"The 'Ending CMV Value' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        if (!HdHelper.TryParseInt(rowBytesWithoutTimestamp, startIndex, out pointCountPerRotation))
        {
            _logger.Error($"The 'PointCountPerRotation' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        startIndex += 4;
        // The stream position is the last field, 8 bytes at offset 69, so a complete row needs at
        // least 77 bytes here.
        if (!HdHelper.TryParseLong(rowBytesWithoutTimestamp, startIndex, out positionInVariableSizeDataStream))
        {
            _logger.Error($"The 'PositionInVariableSizeDataStream' value could not be parsed. Start index: {startIndex}, length: {rowBytesWithoutTimestamp.Length}.");
            return false;
        }
        return true;
    }

    /// <summary>
    ///     Tries to parse the row.
    /// </summary>
    /// <returns><c>true</c> if the row was parsed successfully, <c>false</c> otherwise.</returns>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex,
        out ILantariaDataItem? dataItem)
    {
        // The waveform decoding below needs the header's data format and scale range, so a row
        // cannot be interpreted before the file header has been read.
        if (_header is null)
        {
            throw new InvalidOperationException(StringTable.Get(3202));
        }

        float[]? xWaveformData = null;
        float[]? yWaveformData = null;

        // A row that fails to parse yields no item. The location is logged with the timestamp and
        // file index in addition to the field-level error.
        if (!TryParseRow(rowBytesWithoutTimestamp, timestamp, out var hasSpeed, out var startSpeedValue, out var endSpeedValue,
                out var xWaveformDataFlag, out var yWaveformDataFlag,
                out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency,
                out var startDcValue, out var endDcValue, out var startCmvValue, out var endCmvValue,
                out var pointCountPerRotation, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // In header-only mode the variable-size stream is not touched and both waveform arrays
        // remain null.
        if (!HeaderOnly)
        {
            // The row's offset selects where in this file's variable-size stream the X and Y
            // samples start. The header's scale minimum and maximum are passed along for decoding.
            if (!TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream,
                    _header!.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out xWaveformData, out yWaveformData))
            {
                dataItem = null;
                return false;
            }

            // Both axes are required. If the reader reports success but either array is missing,
            // the whole orbit row is rejected.
            if (xWaveformData is null || yWaveformData is null)
            {
                dataItem = null;
                return false;
            }
        }
        // The rotation start is the timestamp minus the end delta time. For example, a timestamp
        // of 1,000,000 ticks with an end delta of 250,000 ticks gives 750,000 ticks.
        var rotationStart = new DateTime(timestamp.Ticks - endDeltaTime.Ticks);
        DmsWaveformDataItem xWaveformDataItem;
        // A null array only occurs in header-only mode. The item then carries just the entity and
        // timestamp, and the parsed speed, frequency and DC values are not attached.
        if (xWaveformData is null)
        {
            xWaveformDataItem = new DmsWaveformDataItem((IDmsWaveformDataEntity)DataEntity.XWaveform, timestamp);
        }
        else
        {
            // The sampling settings are derived from the point count per rotation and the start
            // sampling frequency. X and Y share all row metadata and differ only in their samples
            // and data flags.
            xWaveformDataItem = new DmsWaveformDataItem((IDmsWaveformDataEntity)DataEntity.XWaveform, timestamp, xWaveformData,
                DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, startSpeedValue,
                endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue,
                endDcValue, startCmvValue, endCmvValue, xWaveformDataFlag, pointCountPerRotation, rotationStart);
        }
        DmsWaveformDataItem yWaveformDataItem;
        if (yWaveformData is null)
        {
            yWaveformDataItem = new DmsWaveformDataItem((IDmsWaveformDataEntity)DataEntity.YWaveform, timestamp);
        }
        else
        {
            yWaveformDataItem = new DmsWaveformDataItem((IDmsWaveformDataEntity)DataEntity.YWaveform, timestamp, yWaveformData,
                DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, startSpeedValue,
                endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue,
                endDcValue, startCmvValue, endCmvValue, yWaveformDataFlag, pointCountPerRotation, rotationStart);
        }
        // Both axis items are built for every successful row, so an orbit item always has an X and
        // a Y part, even when they hold no samples.
        dataItem = new DmsOrbitDataItem(DataEntity, timestamp, xWaveformDataItem, yWaveformDataItem);
        return true;
    }


    /// <summary>
    ///     Tries to read the data header information.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        // The header is only read when the reader is positioned at the start of a file. Later
        // calls in the same file reuse the stored header.
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
            {
                // The message is assembled from string-table entries around the reader name, and
                // no header is kept from this failed read.
                _logger.Error(StringTable.Get(3310) + ReaderName + StringTable.Get(3131));
                return false;
            }

            // The position is moved past the header so that the following row reads start at the
            // first data row rather than inside the header bytes.
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }

    #endregion
}
