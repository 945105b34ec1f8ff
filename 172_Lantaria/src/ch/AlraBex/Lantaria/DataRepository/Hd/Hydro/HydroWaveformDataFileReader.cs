/*
 * Turns rows of hydro waveform data files into data items, as part of the base dynamic file
 * reader. For each file, the base calls TryReadFileHeader first; at the start of the file it reads
 * the waveform header, keeps it by file index, and moves the position past it. For each row it
 * then calls TryParse, which parses the fixed fields and, unless only headers are wanted, uses the
 * stored header's format and scale range to read the values. TryParsePrioritizationValue gives a
 * row's peak-to-peak size from just its min and max.
 */
using System;
using System.Collections.Generic;
using Lantaria = ch.AlraBex.Lantaria;
using HydroConfig = ch.AlraBex.Lantaria.Configuration.Hydro;
using Filters = ch.AlraBex.Lantaria.Common.Configuration.Filters;
using DataAccess = ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using Range = ch.AlraBex.Lantaria.Common.Configuration.Range;
using Data = ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    /// <summary>
    /// Row size and field layout come from HydroWaveformDataFile.
    /// </summary>
    class HydroWaveformDataFileReader : HdDynamicDataFilesReader<HydroConfig.HydroWaveformDataEntity>
    {
        #region Construction and destruction

        /// <inheritdoc />
        public HydroWaveformDataFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            HydroConfig.HydroWaveformDataEntity dataEntity,
            Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<Range.TimeRange> timeRanges,
            bool headerOnly,
            FileArchiveStreamMode streamMode,
            params Filters.Data.IDataFilterConstraint[] filterConstraints)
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

        #endregion

        #region Information from base classes

        /// <inheritdoc />
        protected override int RowSize => HydroWaveformDataFile.RowSize;

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override bool TryParse(
            DateTime timestamp,
            byte[] rowBytesWithoutTimestamp,
            int fileIndex,
            out Lantaria.Common.Configuration.Items.Data.ILantariaDataItem? dataItem)
        {
            // The header for this file must already be stored by TryReadFileHeader; if it is not
            // there, that is treated as an error and an exception is thrown rather than returning
            // false.
            if (!m_headersByFileIndex.TryGetValue(fileIndex, out var header) ||
                header == null)
            {
                throw new InvalidOperationException("Header must no be null here.");
            }

            // Stays null when HeaderOnly is set, because the variable-size read below is skipped.
            float[]? values = null;

            if (!HydroWaveformDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out var samplingSettings,
                out var hasSpeed,
                out var startSpeedValue,
                out var endSpeedValue,
                out var dataFlags,
                out var startDeltaTime,
                out var endDeltaTime,
                out var synchronizationIndexOffset,
                out var pointCountPerRotation,
                out var minValue,
                out var timeOfMinValue,
                out var maxValue,
                out var timeOfMaxValue,
                out var meanValue,
                out var stdDeviation,
                out var positionInVariableSizeDataStream))
            {
                // A row that fails to parse yields no item and false.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // Only reads the variable-size block when full data is wanted; the header's format and
            // scale range decide how the stored values are decoded.
            if (!HeaderOnly &&
                !HydroWaveformDataFile.TryParseVariableSizeDataRow(
                    GetVariableSizeDataBinaryReader(fileIndex),
                    positionInVariableSizeDataStream,
                    header.DataFormat,
                    header.ScaleRange.Min,
                    header.ScaleRange.Max,
                    out values))
            {
                dataItem = null;
                return false;
            }

            // A null array is only accepted in header-only mode; otherwise, such as a successful
            // read that still gave no array, the row fails.
            if (values == null)
            {
                if (!HeaderOnly)
                {
                    dataItem = null;
                    return false;
                }

                // Header-only items carry just the entity, timestamp and flags; the sampling,
                // speed and timing fields parsed above are dropped.
                dataItem = new Data.Hydro.HydroWaveformDataItem(DataEntity, timestamp, dataFlags);
            }
            else
            {
                dataItem = new Data.Hydro.HydroWaveformDataItem(
                    DataEntity,
                    timestamp,
                    dataFlags,
                    values!,
                    samplingSettings!,
                    pointCountPerRotation,
                    hasSpeed,
                    startSpeedValue,
                    endSpeedValue,
                    synchronizationIndexOffset,
                    startDeltaTime,
                    endDeltaTime);
            }

            return true;
        }

        /// <inheritdoc />
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            // Peak-to-peak size of the row, taken from the min and max fields alone, e.g. min -2.5
            // and max 4 give 6.5.
            if (HydroWaveformDataFile.TryParseMinMaxValues(
                rowBytesWithoutTimestamp,
                out var minValue,
                out var maxValue))
            {
                value = Math.Abs(maxValue - minValue);
                return true;
            }

            // On failure the value is zero and false is returned.
            value = 0;
            return false;
        }

        /// <inheritdoc />
        protected override bool TryReadFileHeader()
        {
            // The header is read only at the start of a file; later calls return true without
            // touching the stream.
            if (IsBeginningOfFile())
            {
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(
                    CurrentBinaryReader,
                    out var waveformDataHeader))
                {
                    _logger.Error(
                        "Error in TryReadFileHeader in " +
                        ReaderName +
                        ". Is not able to read header. stream ended or whatever....");
                    return false;
                }

                // If a file index already has a header, the first one stored is kept and the new
                // one is not stored.
                if (!m_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
                {
                    m_headersByFileIndex.Add(CurrentFileMappingIndex, waveformDataHeader);
                }

                // Moves past the header so the next read starts at the first row.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Shared by all readers of this type.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroWaveformDataFileReader));

        /// <summary>
        /// Waveform header for each file index, filled by TryReadFileHeader and read by TryParse
        /// for format and scale range.
        /// </summary>
        private readonly Dictionary<int, DataAccess.FilesAccess.FileHeader.WaveformDataHeader> m_headersByFileIndex = new ();

        #endregion
    }
}
