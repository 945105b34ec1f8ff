/*
 * Reads cartesian-pair data files for a shaft-centerline entity and turns each row into a data
 * item. The inherited reader passes each row, without its timestamp, to these overrides. TryParse
 * builds the whole item. TryParsePrioritizationValue reduces a row to one number, and
 * TryGetFloatValue reads a single dimension. The X, Y, speed and parse results come from the
 * static cartesian-pair and static file helpers. Horizontal and vertical gaps come from the entity
 * given to the constructor, and they are only available when that entity is not null.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;


internal class HdRepositoryXmxCartesianPairDataFileReader : HdStaticDataFilesReader<XmxShaftCenterlineDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdRepositoryXmxCartesianPairDataFileReader));

    /// <summary>
    /// Typed reference to the same entity handed to the base. Only the horizontal and vertical gap
    /// conversion uses it.
    /// </summary>
    private readonly XmxShaftCenterlineDataEntity _shaftCenterlineDataEntity;

    protected override int RowSize => XmxCartesianPairDataFile.RowSize;

    public HdRepositoryXmxCartesianPairDataFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        XmxShaftCenterlineDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
        _shaftCenterlineDataEntity = dataEntity;
    }

    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        // If parsing fails, the row is logged with its timestamp and file index. The method then
        // returns false with a null item, so the caller must check the result before using
        // dataItem.
        if (!XmxCartesianPairDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var value, out var severityLevel))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // When the row has no speed, the item gets a null speed instead of whatever float was
        // stored.
        dataItem = new XmxCartesianPairDataItem(DataEntity, timestamp,
            value, flags, hasSpeed ? speed : null)
        { SeverityLevel = severityLevel };
        return true;
    }

    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (XmxCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out var x, out var y))
        {
            // Compute the squared distance of the couple (x, y) from origin.
            value = x * x + y * y;
            return true;
        }
        // If X or Y cannot be read, the value is 0 and the method returns false.
        value = 0f;
        return false;
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    /// <summary>
    /// Tries to retrieve a float value from a rowBytes.
    /// </summary>
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        // The identifiers are checked in order, and the first match decides how the value is read.
        // A speed result other than ParseBlockValueResult.Success counts as a failure.
        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        {
            return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.X))
        {
            return XmxCartesianPairDataFile.TryParseRowX(rowBytesWithoutTimestamp, out value);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
        {
            return XmxCartesianPairDataFile.TryParseRowY(rowBytesWithoutTimestamp, out value);
        }

        // The gap dimensions are handled here only when an entity is present. Without one, they
        // fall through to the base implementation at the end.
        if (Equals(dimensionIdentifier, DimensionIdentifier.HorizontalGap) && _shaftCenterlineDataEntity != null)
        {
            return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out value, out _);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.VerticalGap) && _shaftCenterlineDataEntity != null)
        {
            return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out _, out value);
        }

        // Any dimension not matched above, including the gaps when there is no entity, is left to
        // the base reader.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }

    /// <summary>
    /// Converts the raw X/Y pair through the entity. The method also returns two zero arguments and
    /// splits the resulting point into its horizontal (X) and vertical (Y) parts. If the X/Y pair
    /// cannot be parsed, both outputs are 0 and the method returns false.
    /// </summary>
    private bool TryGetHorizontalVerticalValues(byte[] rowBytesWithoutTimestamp, out float horizontal, out float vertical)
    {
        if (XmxCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out var x, out var y))
        {
            var calculatedCartesian = _shaftCenterlineDataEntity.GetCalculatedCartesianValue(x, y, 0f, 0f);
            horizontal = calculatedCartesian.X;
            vertical = calculatedCartesian.Y;
            return true;
        }
        horizontal = 0f;
        vertical = 0f;
        return false;
    }
}
