/*
 * Turns rows of XMX full spectrum files into XmxFullSpectrumDataItem objects, each holding an X
 * and a Y spectrum item. TryReadFileHeader, when positioned at the start of a file, stores that
 * file's data format and scale range in _header. TryParse depends on _header, because it decodes
 * the variable-size spectra with those values. Each row is decoded with TryParseRow, and unless
 * HeaderOnly is set, its spectra are then fetched from that file's variable-size stream at the
 * position stored in the row.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

internal class XmxFullSpectrumDynamicDataFilesReader : HdDynamicDataFilesReader<XmxFullSpectrumDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxFullSpectrumDynamicDataFilesReader));

    /// <summary>
    /// Set by TryReadFileHeader and read by TryParse. It stays null until a header has been read,
    /// and TryParse throws while it is null.
    /// </summary>
    private DataHeaderWithDataFormat _header;

    /// <summary>
    /// Gives the base reader the fixed 89-byte row length, timestamp included.
    /// </summary>
    protected override int RowSize => XmxFullSpectrumDataFile.RowSize;

    public XmxFullSpectrumDynamicDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        XmxFullSpectrumDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup,
            timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex,
        out ILantariaDataItem dataItem)
    {
        // Parsing before any header has been read throws instead of returning false.
        if (_header == null)
        {
            throw new InvalidOperationException(
                "Reader not initialized properly, header information not yet configured");
        }

        LantariaPolarValue[] xSpectrumPolarValue = null;
        LantariaPolarValue[] ySpectrumPolarValue = null;

        // A row too short for its fields is logged through LogRowParseError and rejected by
        // returning false.
        if (!XmxFullSpectrumDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var startSpeedValue,
                out var endSpeedValue, out var xSpectrumDataFlags, out var ySpectrumDataFlags, out var startDeltaTime,
                out var endDeltaTime, out var startSamplingFrequency,
                out var endSamplingFrequency, out var startDcValue, out var endDcValue, out var startCmvValue,
                out var endCmvValue,
                out var pointCountPerRotation, out var sourceWaveformSize, out var positionInVariableSizeDataStream))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // In header-only mode the variable-size stream is not touched and both arrays stay null.
        // Otherwise, a failed read of either spectrum rejects the row without a separate log
        // entry.
        if (!HeaderOnly &&
            !XmxFullSpectrumDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex),
                positionInVariableSizeDataStream, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max,
                out xSpectrumPolarValue,
                out ySpectrumPolarValue))
        {
            dataItem = null;
            return false;
        }

        XmxSpectrumDataItem xSpectrumDataItem;
        // A null array is accepted only in header-only mode. In that case the item is built from
        // entity and timestamp alone, and row fields such as speeds and flags are not carried
        // over.
        if (xSpectrumPolarValue == null)
        {
            if (!HeaderOnly)
            {
                dataItem = null;
                return false;
            }

            xSpectrumDataItem = new XmxSpectrumDataItem(DataEntity.XSpectrum, timestamp, HeaderOnly);
        }
        else
        {
            // Sampling settings come from the point count per rotation and the start sampling
            // frequency only; the end frequency is passed on separately. The X item receives the X
            // flags, which may include PhaseNotValid as set by the writer.
            xSpectrumDataItem = new XmxSpectrumDataItem(DataEntity.XSpectrum, timestamp, xSpectrumPolarValue,
                sourceWaveformSize, XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime,
                startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue,
                endCmvValue, xSpectrumDataFlags, pointCountPerRotation, false);
        }

        XmxSpectrumDataItem ySpectrumDataItem;

        if (ySpectrumPolarValue == null)
        {
            if (!HeaderOnly)
            {
                dataItem = null;
                return false;
            }

            ySpectrumDataItem = new XmxSpectrumDataItem(DataEntity.YSpectrum, timestamp, HeaderOnly);
        }
        else
        {
            // The Y item shares every row field with X except its flags.
            ySpectrumDataItem = new XmxSpectrumDataItem(DataEntity.YSpectrum, timestamp, ySpectrumPolarValue,
                sourceWaveformSize, XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime,
                startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue,
                endCmvValue, ySpectrumDataFlags, pointCountPerRotation, false);
        }

        // Both spectrum items are wrapped under the same entity and timestamp.
        dataItem = new XmxFullSpectrumDataItem(DataEntity, timestamp, xSpectrumDataItem, ySpectrumDataItem);
        return true;
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        // The speed is the mean of the start and end speed, or NoValue when the row has no speed
        // or is too short.
        return XmxFullSpectrumDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    protected override bool TryReadFileHeader()
    {
        // The header is read only at the beginning of a file; the rows that follow reuse the
        // _header read from that file.
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader,
                    out _header))
            {
                _logger.Error($"Error occured while reading header of {ReaderName}");
                return false;
            }

            // PositionInFile is advanced by the header size to account for the header bytes just
            // consumed.
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
