namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;

    using System;
    using System.Collections.Generic;

    /// <summary>Hd Hydro Pole data file reader</summary>
    internal class HydroPoleDataFileReader : HdStaticDataFilesReader<IHydroPoleDataEntity>
    {
        /// <summary>
        /// Shared by every instance; it is only used to report rows that fail to parse.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroPoleDataFileReader));

        /// <summary>Gets the row size</summary>
        /// <value>The size of a single row.</value>
        protected override int RowSize => HydroPoleDataFile.RowSize;

        /// <summary>Initializes a new instance of the <see cref="HydroPoleDataFileReader" /> class.</summary>
        /// <param name="fileMappings">The sorted list of file mappings.</param>
        /// <param name="filesArchive">The file archive.</param>
        /// <param name="filesLock">The file lock.</param>
        /// <param name="fileHeaderInformation">The file header information.</param>
        /// <param name="dataEntity">The sensor data entity providing context for the underlying data.</param>
        /// <param name="dataEntityCacheGroup">The data entity cache group.</param>
        /// <param name="timeRanges">The time ranges to read.</param>
        /// <param name="streamMode">The read stream mode.</param>
        /// <param name="filterConstraints">The data filter constraints. Must not be empty.</param>
        /// <exception cref="ArgumentException"><paramref name="filterConstraints" /> is empty;
        ///     <paramref name="dataEntity" /> with a data entity type that does not match the data file.</exception>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="filesLock" />, <paramref name="fileHeaderInformation" />,
        ///     <paramref name="fileMappings" />, <paramref name="dataEntity" />,
        ///     <paramref name="dataEntityCacheGroup" />, <paramref name="timeRanges" /> or
        ///     <paramref name="filterConstraints" /> is <see langword="null" />.
        ///     <paramref name="fileMappings" />, <paramref name="dataEntity" />,
        ///     <paramref name="dataEntityCacheGroup" />, <paramref name="timeRanges" /> or
        ///     any of the <paramref name="filterConstraints" /> is <see langword="null" />.</exception>
        public HydroPoleDataFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IHydroPoleDataEntity dataEntity,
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

        /// <summary>Tries to parse a row</summary>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="rowBytesWithoutTimestamp">The row bytes without timestamp.</param>
        /// <param name="fileIndex">Index of the file.</param>
        /// <param name="dataItem">The parsed row, or <c>null</c> if the row is not in the correct format</param>
        /// <returns>
        ///     <c>true</c> if the row has a correct format and the parsed instance is not <c>null</c>, otherwise <c>false</c>
        /// </returns>
        protected override bool TryParse(
            DateTime timestamp,
            byte[] rowBytesWithoutTimestamp,
            int fileIndex,
            out ILantariaDataItem dataItem)
        {
            // The field order of the out parameters follows the pole row layout written by
            // HydroPoleDataFileRowWriter; changing either side alone breaks reading of existing
            // files.
            if (!HydroPoleDataFile.TryParseRow(
                    rowBytesWithoutTimestamp,
                    out var hasSpeed,
                    out var speed,
                    out var dataFlags,
                    out var amplitude,
                    out var angle,
                    out var poleNumber,
                    out var severityLevel,
                    out var rotationDirection))
            {
                // A malformed row is logged with its timestamp and file index so the bad file can
                // be found, then skipped by returning false.
                LogRowParseError(_logger, timestamp, fileIndex);

                dataItem = null;
                return false;
            }

            // Speed is passed as null when the row has no speed, so a stored speed value of zero
            // is not mistaken for a real measurement.
            dataItem = new HydroPoleDataItem(
                DataEntity,
                timestamp,
                dataFlags,
                amplitude,
                angle,
                poleNumber,
                hasSpeed
                    ? speed
                    : null)
                       {
                           SeverityLevel = severityLevel,
                           RotationDirection = rotationDirection
                       };
            return true;
        }

        /// <inheritdoc />
        protected override bool TryParsePrioritizationValue(
            byte[] rowBytesWithoutTimestamp,
            out float value)
        {
            // Rows are prioritized by their amplitude, the same value the writer stores from the
            // item's Value.
            return HydroPoleDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        /// <inheritdoc />
        protected override ParseBlockValueResult TryParseSpeedValue(
            byte[] rowBytesWithoutTimestamp,
            out float speed)
        {
            // Speed sits in the static part of the row shared with other hydro files, so the
            // static parser reads it.
            return HydroStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        /// <inheritdoc />
        protected override bool TryGetFloatValue(
            DimensionIdentifier dimensionIdentifier,
            DateTime timestamp,
            byte[] rowBytesWithoutTimestamp,
            out float value)
        {
            // Amplitude, speed and angle are read straight from the row without building a full
            // data item.
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return HydroPoleDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            {
                // Only a Success result counts; any other parse result yields false.
                return HydroStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) ==
                       ParseBlockValueResult.Success;
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.Angle))
            {
                return HydroPoleDataFile.TryParseRowAngle(rowBytesWithoutTimestamp, out value);
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.X))
            {
                // X and Y need both amplitude and angle, so a failure in either leaves the value
                // at 0 and returns false.
                if (HydroPoleDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) &&
                    HydroPoleDataFile.TryParseRowAngle(rowBytesWithoutTimestamp, out var angle))
                {
                    // The stored amplitude and angle are polar; the Cartesian X comes from the
                    // conversion.
                    value = new LantariaPolarValue(amplitude, angle).ConvertToCartesian().X;
                    return true;
                }

                value = 0;
                return false;
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
            {
                if (HydroPoleDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude) &&
                    HydroPoleDataFile.TryParseRowAngle(rowBytesWithoutTimestamp, out var angle))
                {
                    value = new LantariaPolarValue(amplitude, angle).ConvertToCartesian().Y;
                    return true;
                }

                value = 0;
                return false;
            }

            // Any other dimension is left to the base reader.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
