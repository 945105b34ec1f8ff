/*
 * Reads DMS scalar rows into DmsScalarDataItem objects. It also pulls amplitude or speed straight
 * from the raw row bytes for prioritization, filtering and dimension queries. Decoding goes
 * through DmsScalarDataRowParse and the shared static-row parser, and dimensions not handled here
 * are left to the base reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using Version = System.Version;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsScalarDataFilesReader : HdStaticDataFilesReader<IDmsScalarDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsScalarDataFilesReader));

    protected override int RowSize => 22;

    public DmsScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDmsScalarDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
    }

    /// <summary>
    /// If parsing fails, it logs with the timestamp and file index, sets dataItem to null and
    /// returns false. A row without speed gives a null speed on the item.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        var success = DmsScalarDataRowParse.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var vector, out var severityLevel);

        if (!success)
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        dataItem = new DmsScalarDataItem(DataEntity, timestamp, vector, flags, hasSpeed ? speed : null)
        {
            SeverityLevel = severityLevel
        };
        return true;
    }

    /// <summary>
    /// Prioritization uses the amplitude, read at a fixed offset without decoding the rest of the
    /// row.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value) => DmsScalarDataRowParse.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) => DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

    /// <summary>
    /// Only amplitude and rotation speed are answered here. For speed, a parse result other than
    /// Success gives false.
    /// </summary>
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            return DmsScalarDataRowParse.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);

        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;

        // Every other dimension is resolved by the base reader.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }
}
