namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Common;
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;

    using System;
    using System.Collections.Generic;

    /// <summary>Hd Hydro Rotor data file reader</summary>
    /// <remarks>
    ///     Variable data are in the variable length data file.
    /// </remarks>
    internal class HydroRotorDataFileReader : HdDynamicDataFilesReader<HydroRotorDataEntity>
    {
        /// <summary>
        /// Shared by every instance; it is only used to report rows that fail to parse.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroRotorDataFileReader));

        /// <summary>Gets the row size</summary>
        /// <value>The size of a single row.</value>
        protected override int RowSize => HydroRotorDataFile.RowSize;

        /// <summary>Initializes a new instance of the <see cref="HydroRotorDataFileReader" /> class.</summary>
        /// <param name="fileMappings">The sorted list of file mappings.</param>
        /// <param name="filesArchive">The file archive.</param>
        /// <param name="filesLock">The file lock.</param>
        /// <param name="fileHeaderInformation">The file header information.</param>
        /// <param name="dataEntity">The sensor data entity providing context for the underlying data.</param>
        /// <param name="dataEntityCacheGroup">The data entity cache group.</param>
        /// <param name="timeRanges">The time ranges to read.</param>
        /// <param name="headerOnly">If set to <c>true</c> read only header information.</param>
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
        public HydroRotorDataFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            HydroRotorDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            bool headerOnly,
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
                headerOnly,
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
            // The out parameter order must match the fixed part written by
            // HydroRotorDataFileRowWriter, including the variable size data position at the end.
            if (!HydroRotorDataFile.TryParseRow(
                    rowBytesWithoutTimestamp,
                    out var samplingMode,
                    out var hasBandwidth,
                    out var bandwidth,
                    out var dataFlags,
                    out var rotationDirection,
                    out var pointsCountInRawWaveform,
                    out var synchronizationIndex,
                    out var minimumGapValue,
                    out var minimumGapAngle,
                    out var minimumGapPoleNumber,
                    out var maximumGapValue,
                    out var maximumGapAngle,
                    out var maximumGapPoleNumber,
                    out var averageGapValue,
                    out var tirValue,
                    out var eccentricity,
                    out var ellipticity,
                    out var samplingPeriod,
                    out var totalValue,
                    out var timeOfTotalValue,
                    out var maxPeakToPeakGapValue,
                    out var timeOfMaxPeakToPeakGapValue,
                    out var startDeltaTime,
                    out var endDeltaTime,
                    out var variableSizeDataStreamPosition))
            {
                // A malformed fixed row is logged and skipped; a failure in the variable size data
                // further down returns false without logging.
                LogRowParseError(_logger, timestamp, fileIndex);

                dataItem = null;
                return false;
            }

            float[] minGapValues = null;
            int[] poleValues = null;
            int[] minGapValuesIndexes = null;
            float[] poleValuesIndexes = null;
            SeverityLevel[] severities = null;
            // In header only mode the variable size file is never read, so the arrays stay null.
            if (!HeaderOnly)
            {
                // The stream position stored in the fixed row points to this row's arrays in the
                // variable size data file.
                if (!HydroRotorDataFile.TryParseVariableSizeDataRow(
                        GetVariableSizeDataBinaryReader(fileIndex),
                        variableSizeDataStreamPosition,
                        out minGapValues,
                        out poleValues,
                        out minGapValuesIndexes,
                        out poleValuesIndexes,
                        out severities))
                {
                    dataItem = null;
                    return false;
                }
            }

            // A null array means header only mode, so a minimal item carrying only timestamp and
            // rotation direction is built.
            if (minGapValues == null)
            {
                dataItem = new HydroRotorDataItem(DataEntity, timestamp)
                               {
                                   RotationDirection = rotationDirection
                               };
            }
            else
            {
                // Bandwidth becomes null when the row says it has none; the total and peak to peak
                // values parsed above are not passed on.
                dataItem = new HydroRotorDataItem(
                    DataEntity,
                    timestamp,
                    dataFlags,
                    samplingMode,
                    pointsCountInRawWaveform,
                    synchronizationIndex,
                    minGapValues,
                    poleValues,
                    minGapValuesIndexes,
                    poleValuesIndexes,
                    severities,
                    hasBandwidth
                        ? bandwidth
                        : default(float?),
                    minimumGapValue,
                    minimumGapAngle,
                    minimumGapPoleNumber,
                    maximumGapValue,
                    maximumGapAngle,
                    maximumGapPoleNumber,
                    averageGapValue,
                    tirValue,
                    eccentricity,
                    ellipticity,
                    samplingPeriod,
                    startDeltaTime,
                    endDeltaTime)
                               {
                                   RotationDirection = rotationDirection
                               };
            }

            return true;
        }
    }
}
