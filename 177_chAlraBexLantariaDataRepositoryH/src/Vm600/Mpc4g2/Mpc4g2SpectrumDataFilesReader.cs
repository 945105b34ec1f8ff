using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal sealed class Mpc4g2SpectrumDataFilesReader : HdDynamicDataFilesReader<IMpc4g2SpectrumDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2SpectrumDataFilesReader));

    private DataHeaderWithDataFormat _header;

    protected override int RowSize => Mpc4g2SpectrumDataFileRowReader.RowSize;

    public Mpc4g2SpectrumDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IMpc4g2SpectrumDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        if (_header == null) throw new InvalidOperationException("File header has not been read.");

        if (!Mpc4g2SpectrumDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out var sourceWaveformSize, out var hasSpeed, out var startSpeedValue, out var endSpeedValue, out var dataFlags, out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue, out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out var variableSizeDataPosition))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        if (HeaderOnly)
        {
            dataItem = new Mpc4g2SpectrumDataItem(DataEntity, timestamp);
            return true;
        }

        if (!Mpc4g2SpectrumDataFileRowReader.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), variableSizeDataPosition, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out LantariaPolarValue[] polarValues) || polarValues == null)
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        dataItem = new Mpc4g2SpectrumDataItem(DataEntity, timestamp, polarValues, sourceWaveformSize,
            Mpc4g2SamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, startSpeedValue, endSpeedValue,
            startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags,
            pointCountPerRotation, false);
        return true;
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return Mpc4g2SpectrumDataFileRowReader.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
            {
                _logger.Error($"{nameof(TryReadFileHeader)} - Error: Header invalid. Skipping {ReaderName} file.");
                return false;
            }

            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
