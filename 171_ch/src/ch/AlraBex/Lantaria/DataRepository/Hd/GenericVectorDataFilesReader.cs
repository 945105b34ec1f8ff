/*
 * Reads vector data files for a GenericVectorDataEntity and turns each stored row into a
 * GenericVectorDataItem. It also answers single-value queries without building the item. Each call
 * is given the timestamp and the bytes that follow it, and this class decodes those bytes through
 * GenericVectorDataFileRowParser and GenericDynamicDataFileRowParser. The values it reads directly
 * are amplitude, speed, phase and the cartesian X and Y of the stored polar value; other
 * dimensions go to the base class.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Manage reading of <see cref="GenericVectorDataFileDefinition"/> files located in the database folder.
/// </summary>
internal class GenericVectorDataFilesReader : HdStaticDataFilesReader<GenericVectorDataEntity>
{
    public GenericVectorDataFilesReader(
        IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        GenericVectorDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints
    )
        : base(
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            dataEntity,
            dataEntityCacheGroup,
            timeRanges,
            streamMode,
            filterConstraints
        ) { }

    /// <summary>
    /// This is 26 bytes, the same row size GenericVectorDataFilesWriter reports for each row it
    /// writes.
    /// </summary>
    protected override int RowSize => GenericVectorDataFileRowParser.RowSize;

    protected override bool TryParse(
        DateTime timestamp,
        byte[] rowBytesWithoutTimestamp,
        int fileIndex,
        out ILantariaDataItem dataItem
    )
    {
        // Any parse failure returns false with a null item; the parser has already logged the
        // cause.
        if (
            !GenericVectorDataFileRowParser.TryParseRow(
                rowBytesWithoutTimestamp,
                out var hasSpeed,
                out var speed,
                out var flags,
                out var polarValue,
                out var severityLevel
            )
        )
        {
            dataItem = null;
            return false;
        }

        // When the speed flag is false the item gets a null speed, even though a float is stored
        // in the row.
        dataItem = new GenericVectorDataItem(DataEntity, timestamp, polarValue, flags, hasSpeed ? speed : null)
        {
            SeverityLevel = severityLevel,
        };
        return true;
    }

    /// <summary>
    /// Amplitude is the value used to prioritize rows.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
    {
        return GenericVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);
    }

    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    protected override bool TryGetFloatValue(
        DimensionIdentifier dimensionIdentifier,
        DateTime timestamp,
        byte[] rowBytesWithoutTimestamp,
        out float value
    )
    {
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
        {
            return GenericVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        {
            // Only Success counts. A row stored without speed returns NoValue, which gives false
            // with the value NaN.
            return GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value)
                == ParseBlockValueResult.Success;
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
        {
            return GenericVectorDataFileRowParser.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.X))
        {
            // Amplitude and phase must both parse before conversion; otherwise value is 0 and the
            // method returns false.
            if (
                GenericVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude)
                && GenericVectorDataFileRowParser.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase)
            )
            {
                // X of the polar value (amplitude, phase) after conversion to cartesian form.
                value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
                return true;
            }

            value = 0;
            return false;
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
        {
            if (
                GenericVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude)
                && GenericVectorDataFileRowParser.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase)
            )
            {
                value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().Y;
                return true;
            }

            value = 0;
            return false;
        }

        // Dimensions not handled above fall back to the base implementation.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }
}
