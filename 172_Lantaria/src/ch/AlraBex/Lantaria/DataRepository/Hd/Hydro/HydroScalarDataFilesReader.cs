using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Reads rows in HD hydro scalar files between specified time ranges and from the specified data entity.
/// </summary>
internal class HydroScalarDataFilesReader : HdStaticDataFilesReader<HydroScalarDataEntity>
{
    #region private static fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroScalarDataFilesReader));

    #endregion

    #region Properties

    /// <inheritdoc />
    protected override int RowSize => HydroScalarDataFile.RowSize;

    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="HydroScalarDataFilesReader"/> class.
    /// </summary>
    /// <param name="fileMappings">The mapping between virtual files and real files.</param>
    /// <param name="filesArchive">The files archive in which the real files are stored on.</param>
    /// <param name="filesLock">The files lock used to exclusively access to the files.</param>
    /// <param name="fileHeaderInformation">The header file information.</param>
    /// <param name="dataEntity">The hydro scalar data entity of interest to lookup for data.</param>
    /// <param name="dataEntityCacheGroup"><see cref="DataEntityCacheGroup"/> to which the created <see cref="ILantariaDataItem"/> are to be added (null if no cache is to be used).</param>
    /// <param name="timeRanges">The time ranges from which data will be read.</param>
    /// <param name="streamMode">Describes if the data stream reader is continuous or not.</param>
    /// <param name="filterConstraints">The filters to apply while performing the read process.</param>
    public HydroScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
        IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, HydroScalarDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity,
        dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
    {
    }

    #endregion

    #region protected methods

    /// <inheritdoc />
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex,
        out ILantariaDataItem dataItem)
    {
        // When a row fails to parse, dataItem is null and false is returned, so the caller decides
        // whether to skip the row.
        if (!HydroScalarDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed,
                out var flags, out var amplitude, out var severityLevel, out var rotationDirection))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        // The speed is passed only when hasSpeed is set; otherwise it is null, whatever speed
        // bytes the row holds.
        dataItem = new HydroScalarDataItem(DataEntity, timestamp, flags,
            amplitude, hasSpeed ? speed : null)
        {
            SeverityLevel = severityLevel,
            RotationDirection = rotationDirection
        };

        return true;
    }

    /// <inheritdoc/>
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        // The amplitude serves as the prioritization value, read without parsing the whole row.
        return HydroScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
    }

    #endregion

    #region overrided methods
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return HydroStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
        // Amplitude and rotation speed are read directly from fixed offsets. Every other dimension
        // is left to the base class.
        if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
        {
            return HydroScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }
        else if(Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
        {
            // A row that holds no speed counts as a failed read here, the same as a parse error.
            return HydroStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
        }

        return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }

    #endregion
}
