using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Reads cartesian pair rows back into items and exposes X, Y, speed and the derived gap values per
/// dimension.
/// </summary>
internal class DmsCartesianPairDataFilesReader : HdStaticDataFilesReader<DmsXtranCartesianPairDataEntity>
{
    private readonly DmsXtranCartesianPairDataEntity _cartesianPairDataEntity;

    public DmsCartesianPairDataFilesReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        DmsXtranCartesianPairDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
        // Kept as the concrete entity type so the gap values can call GetCalculatedCartesianValue.
        _cartesianPairDataEntity = dataEntity;
    }

    protected override int RowSize => DmsCartesianPairDataFile.RowSize;

    protected override bool TryParse(
        DateTime timestamp,
        byte[] rowBytesWithoutTimestamp,
        int fileIndex,
        out ILantariaDataItem dataItem)
    {
        if (!DmsCartesianPairDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out bool hasSpeed,
                out float speed,
                out DmsDataFlags flags,
                out LantariaCartesianValue cartesianValue,
                out SeverityLevel severityLevel))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // Speed becomes null when the row flags it as absent, so the stored speed float is ignored
        // then.
        dataItem = new DmsCartesianPairDataItem(
            DataEntity,
            timestamp,
            cartesianValue,
            flags,
            hasSpeed ? speed : null)
        {
            SeverityLevel = severityLevel
        };
        return true;
    }

    /// <summary>
    /// Squared distance from the origin orders rows like the true magnitude without a square root,
    /// e.g. x=3, y=4 gives 25.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (DmsCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out float x, out float y))
        {
            value = (x * x) + (y * y);
            return true;
        }

        value = default;
        return false;
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp,
        byte[] rowBytesWithoutTimestamp, out float value)
    {
        // RotationSpeed counts as found only on Success; any other parse result is reported as
        // false.
        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        {
            return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) ==
                   ParseBlockValueResult.Success;
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.X))
            return DmsCartesianPairDataFile.TryParseRowX(rowBytesWithoutTimestamp, out value);

        if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
            return DmsCartesianPairDataFile.TryParseRowY(rowBytesWithoutTimestamp, out value);

        // Gap values need the entity's calculation; without an entity the request falls through to
        // the base class.
        if (Equals(dimensionIdentifier, DimensionIdentifier.HorizontalGap) &&
            _cartesianPairDataEntity != null)
        {
            return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out value, out _);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.VerticalGap) &&
            _cartesianPairDataEntity != null)
        {
            return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out _, out value);
        }

        // Dimensions not handled here are left to the base reader.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }

    /// <summary>
    /// Converts the raw X/Y of the row through the entity into horizontal and vertical values; both
    /// outputs are zero when parsing fails.
    /// </summary>
    private bool TryGetHorizontalVerticalValues(byte[] rowBytesWithoutTimestamp, out float horizontal,
        out float vertical)
    {
        if (DmsCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out float x, out float y))
        {
            LantariaCartesianValue cartesianValue =
                _cartesianPairDataEntity.GetCalculatedCartesianValue(x, y, 0, 0);

            horizontal = cartesianValue.X;
            vertical = cartesianValue.Y;

            return true;
        }

        horizontal = default;
        vertical = default;

        return false;
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsCartesianPairDataFilesReader));
}
}
