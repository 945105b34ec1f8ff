/*
 * Turns Cartesian pair rows into data items for the static files reader base. The base reads the
 * files and calls these overrides for each row. TryParse builds a full
 * GenericCartesianPairDataItem. TryParsePrioritizationValue yields a squared magnitude.
 * TryParseSpeedValue and TryGetFloatValue read single fields without building an item.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// <para>This file reader used for Hd file type : <b>Cartesian</b></para>
/// </summary>
internal class GenericCartesianPairDataFilesReader : HdStaticDataFilesReader<GenericCartesianPairDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericCartesianPairDataFilesReader));

    /// <inheritdoc />
    protected override int RowSize => GenericCartesianPairDataFile.RowSize;

    public GenericCartesianPairDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
        IFilesLock? filesLock, IFileHeaderInformation fileHeaderInformation, GenericCartesianPairDataEntity dataEntity,
        DataEntityCacheGroup? dataEntityCacheGroup, IEnumerable<TimeRange>? timeRanges,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock,
        fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints) { }

    /// <inheritdoc />
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
    {
        // On failure the row's timestamp and file index are logged, and the item is null.
        if (!GenericCartesianPairDataFile.TryParseRow(rowBytesWithoutTimestamp,
                out var hasSpeed, out var speed,
                out var dataFlags, out var cartesianValue, out var severityLevel))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // Speed becomes null when the row's speed flag is false, whatever float was stored;
        // severity is set through the initializer.
        dataItem = new GenericCartesianPairDataItem(DataEntity, timestamp,
            cartesianValue, dataFlags,
            hasSpeed ? speed : null) { SeverityLevel = severityLevel };
        return true;
    }

    /// <inheritdoc />
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        // Only the coordinate floats are read, at fixed offsets, not the full row.
        var parseSuccess = GenericCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out var x, out var y);

        // Squared magnitude, without a square root: x=3, y=4 gives 25. It ranks rows the same way
        // the true magnitude 5 would. A failed parse gives 0.
        value = parseSuccess ? x * x + y * y : 0f;

        return parseSuccess;
    }

    /// <inheritdoc />
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp,
        out float speed) => GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

    /// <inheritdoc />
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        // RotationSpeed maps to the row's speed field; any result other than Success counts as
        // failure.
        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            return GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value)==ParseBlockValueResult.Success;

        // X and Y are read directly at their fixed offsets.
        if (Equals(dimensionIdentifier, DimensionIdentifier.X))
            return GenericCartesianPairDataFile.TryParseRowX(rowBytesWithoutTimestamp, out value);

        if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
            return GenericCartesianPairDataFile.TryParseRowY(rowBytesWithoutTimestamp, out value);

        // Any other dimension falls back to the base implementation.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }
}
