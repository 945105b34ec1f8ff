/*
 * Reads DMS phasor rows and turns each one into a DmsPhasorDataItem. It also pulls single floats
 * straight from the raw row bytes for prioritization, speed checks and dimension queries, without
 * building an item. The base reader hands over each 30-byte row split into its timestamp and the
 * remaining bytes. All byte decoding is delegated to DmsPhasorDataRowParse and the shared
 * static-row parser, so the row layout is defined there rather than here.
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

internal class DmsPhasorDataFilesReader : HdStaticDataFilesReader<IDmsPhasorDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsPhasorDataFilesReader));

    protected override int RowSize => 30;

    public DmsPhasorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IDmsPhasorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
    }

    /// <summary>
    /// Decodes the whole row in one call. If that fails, it logs through the base helper with the
    /// timestamp and file index, sets dataItem to null and returns false.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        var success = DmsPhasorDataRowParse.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var vector, out var severityLevel);

        if (!success)
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // A row flagged as having no speed yields a null speed on the item rather than the stored
        // float.
        dataItem = new DmsPhasorDataItem(DataEntity, timestamp, vector, flags, hasSpeed ? speed : null)
        {
            SeverityLevel = severityLevel
        };
        return true;
    }

    /// <summary>
    /// Prioritization ranks rows by their amplitude.
    /// </summary>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value) => DmsPhasorDataRowParse.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);

    /// <summary>
    /// Speed is stored in the shared static part of the row, so the common DMS parser reads it and
    /// its result is passed through unchanged.
    /// </summary>
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) => DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

    /// <summary>
    /// Maps a dimension to a float taken from the row bytes. Amplitude, phase and frequency are
    /// read directly. X and Y are computed from amplitude and phase, and any other dimension falls
    /// through to the base class.
    /// </summary>
    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            return DmsPhasorDataRowParse.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);

        if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            return DmsStaticDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;

        if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
            return DmsPhasorDataRowParse.TryParseRowPhase(rowBytesWithoutTimestamp, out value);

        if (Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
            return DmsPhasorDataRowParse.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);

        // X needs both amplitude and phase. Amplitude is parsed first and phase is skipped if it
        // fails. On either failure the value is 0 and the method returns false.
        if (Equals(dimensionIdentifier, DimensionIdentifier.X))
        {
            if (DmsPhasorDataRowParse.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && DmsPhasorDataRowParse.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
            {
                value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
                return true;
            }
            value = 0;
            return false;
        }

        // Same as the X case, but it keeps the Cartesian Y component of the converted polar value.
        if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
        {
            if (DmsPhasorDataRowParse.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) && DmsPhasorDataRowParse.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
            {
                value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().Y;
                return true;
            }
            value = 0;
            return false;
        }

        // Dimensions not handled above are resolved by the base reader.
        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }
}
