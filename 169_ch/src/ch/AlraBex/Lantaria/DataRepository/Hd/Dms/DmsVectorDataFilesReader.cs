using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// DataFilesReader for Dms Vector data (binary).
/// </summary>
internal class DmsVectorDataFilesReader : HdStaticDataFilesReader<IDmsVectorDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsVectorDataFilesReader));

    /// <summary>
    /// Gets the row size of the results per row.
    /// </summary>
    protected override int RowSize => 26;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="fileMappings">List of files mapping that must be used to read and provide data.</param>
    /// <param name="filesArchive">File archive.</param>
    /// <param name="filesLock">File lock.</param>
    /// <param name="fileHeaderInformation">File header information.</param>
    /// <param name="dataEntity">Entity to link with all results.</param>
    /// <param name="dataEntityCacheGroup">Cache group that is used to obtain <see cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ICacheableDataEntity"/>s.</param>
    /// <param name="timeRanges">Time ranges to consider while reading data. If <see langword="null"/> or empty, all data will be red.</param>
    /// <param name="streamMode">Stream opening mode.</param>
    /// <param name="filterConstraints">Constraints to filter around data.</param>
    public DmsVectorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IDmsVectorDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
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
            streamMode,
            filterConstraints)
    {
    }

    /// <summary>
    /// Converts the binary format into the object based data item.
    /// </summary>
    /// <param name="timestamp">Timestamp of the data item.</param>
    /// <param name="rowBytesWithoutTimestamp">Binary data to convert.</param>
    /// <param name="fileIndex">The current file index.</param>
    /// <param name="dataItem">The object format of <paramref name="rowBytesWithoutTimestamp"/>. Always <see langword="null"/> when return is <see langword="false"/></param>
    /// <returns>True on success, false otherwise.</returns>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        // On failure the output is set to null so callers never receive a partly built item.
        if (!DmsVectorDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var polarValue, out var severityLevel))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // Speed is passed only when the row says it is present; otherwise it is null, even though
        // a value was read.
        dataItem = new DmsVectorDataItem(DataEntity, timestamp, polarValue, flags, hasSpeed ? speed : null) { SeverityLevel = severityLevel};
        return true;
    }

    /// <summary>
    /// Tries to parse the float value to do the prioritization with.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        // Amplitude is the value used for prioritization.
        return DmsVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    }

    /// <summary>
    /// Tries to parse the speed value.
    /// </summary>
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    /// <inheritdoc />
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
        {
            return DmsVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        {
            // Counts as a value only when speed is present; a row without speed yields no rotation
            // speed.
            return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
        {
            return DmsVectorDataFileRowParser.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.X))
        {
            // X and Y both need amplitude and phase; if either read fails the value is 0 and false
            // is returned.
            if (DmsVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && DmsVectorDataFileRowParser.TryParseRowPhase(rowBytesWithoutTimestamp, out var amplitude2))
            {
                // The second value read is the phase, despite its name; the pair is converted from
                // polar to Cartesian form.
                var cartesian = new LantariaPolarValue(amplitude, amplitude2).ConvertToCartesian();
                value = cartesian.X;
                return true;
            }

            value = 0f;
            return false;
        }

        if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
        {
            if (DmsVectorDataFileRowParser.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && DmsVectorDataFileRowParser.TryParseRowPhase(rowBytesWithoutTimestamp, out var amplitude2))
            {
                var cartesian = new LantariaPolarValue(amplitude, amplitude2).ConvertToCartesian();
                value = cartesian.Y;
                return true;
            }

            value = 0f;
            return false;
        }

        // Any other dimension is left to the base reader.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }
}
