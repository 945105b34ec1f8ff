/*
 * Turns spectrum data file rows into DemodulationSpectrumDataItem objects. TryReadFileHeader must
 * run at the start of each file, where it stores the header whose data format and scale range
 * TryParse needs later. TryParse decodes the fixed-size row with SpectrumDataFormat and, unless
 * only headers are requested, follows the row's stored offset into the variable-size data stream
 * to read the amplitude values. TryParseSpeedValue reads just the speed fields from a row without
 * building an item.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFormat;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFile;

internal class SpectrumDataFileReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IDemodulationSpectrumDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
        : HdDynamicDataFilesReader<IDemodulationSpectrumDataEntity>(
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
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataFileReader));

    /// <summary>
    /// Set by TryReadFileHeader at the start of a file and kept for all of that file's rows; it
    /// holds the data format and scale range used to decode variable-size data.
    /// </summary>
    private DataHeaderWithDataFormat? _header;

    protected override int RowSize => SpectrumDataFormat.RowSize;

    protected override bool TryParse(
            DateTime timestamp,
            byte[] rowBytesWithoutTimestamp,
            int fileIndex,
            out ILantariaDataItem? dataItem)
    {
        // Rows cannot be decoded before a header has been read, so this is treated as a call-order
        // error rather than a parse failure.
        if (_header == null)
        {
            throw new InvalidOperationException("_header is null.");
        }

        // Stays null when HeaderOnly is set, so the item is built without amplitude values.
        float[]? variableSizeData = null;

        if (!SpectrumDataFormat.TryParseRow(
                rowBytesWithoutTimestamp,
                out var samplingSettings,
                out bool hasSpeed,
                out float startSpeedValue,
                out float endSpeedValue,
                out var dataFlags,
                out long positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // The row's offset is absolute within the variable-size stream of this file index. The
        // header's scale range is needed to turn ScaledUInt16 values back into floats. A failure
        // here returns false without logging in this method.
        if (!HeaderOnly
                && !SpectrumDataFormat.TryParseVariableSizeDataRow(
                        GetVariableSizeDataBinaryReader(fileIndex),
                        positionInVariableSizeDataStream,
                        _header.DataFormat,
                        _header.ScaleRange.Min,
                        _header.ScaleRange.Max,
                        out variableSizeData))
        {
            dataItem = null;
            return false;
        }

        dataItem = new DemodulationSpectrumDataItem(
            DataEntity,
            timestamp,
            dataFlags,
            variableSizeData,
            samplingSettings,
            hasSpeed,
            startSpeedValue,
            endSpeedValue);

        return true;
    }

    /// <summary>
    /// The speed is the mean of the row's start and end speed, as computed by TryParseRowSpeed.
    /// </summary>
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return SpectrumDataFormat.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    protected override bool TryReadFileHeader()
    {
        // ReSharper disable once InvertIf
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
            {
                _logger.Error($"Not able to parse header for file in reader {ReaderName}.");
                return false;
            }

            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
