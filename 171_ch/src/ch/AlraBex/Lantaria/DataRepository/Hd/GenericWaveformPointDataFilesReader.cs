/*
 * Reads waveform point rows from generic waveform data files, where each fixed-size row holds
 * summary values and an offset into a separate variable-size file holding the amplitudes.
 * TryReadFileHeader must run at the start of each file: it stores that file's header by mapping
 * index and moves past it. TryReadWaveform then uses the stored header's point count, data format
 * and scale range to decode the amplitudes at the row's offset, while TryGetMinMaxValues and
 * TryParsePrioritizationValue read only the fixed row.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class GenericWaveformPointDataFilesReader : WaveformPointDataFilesReader
    {
        protected override int RowSize => GenericWaveformDataFile.RowSize;

        private static readonly Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(nameof(GenericWaveformDataFilesReader));

        /// <summary>
        /// One header per file mapping index, kept because decoding amplitudes needs the point
        /// count, format and scale range of the file the row came from.
        /// </summary>
        private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

        public GenericWaveformPointDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
            IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            WaveformPointDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup,
                timeRanges, streamMode, filterConstraints)
        {
        }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex,
            out ILantariaDataItem dataItem)
        {
            // Turning a row into a data item is not supported by this reader; any call throws.
            throw new NotSupportedException();
        }

        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (GenericWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
            {
                // The row's spread, e.g. min -2.5 and max 3.0 give 5.5; a row that fails to parse
                // gives 0 and false.
                value = Math.Abs(maxValue - minValue);
                return true;
            }
            else
            {
                value = 0.0f;
                return false;
            }
        }

        protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp,
            out WaveformInfo waveformInfo)
        {
            // A row from a file whose header was never read cannot be decoded, so this throws
            // rather than returning false.
            if (!_headersByFileIndex.TryGetValue(fileIndex, out var header) || header == null)
            {
                throw new InvalidOperationException("Cannot read row without header");
            }

            if (!GenericWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp,
                    out var samplingSettings, out var triggered, out var stepTime, out var triggerTime,
                    out var dataFlags, out var _, out var _, out var _, out var _, out _, out _, out var dataOffset))
            {
                waveformInfo = null;
                return false;
            }

            // Fails with no waveform when the amplitudes cannot be read or come back empty.
            if (!GenericWaveformDataFile.TryParseVariableSizeDataRow(
                    GetVariableSizeDataBinaryReader(fileIndex),
                    dataOffset, header.PointCount, header.DataFormat,
                    header.ScaleRange.Min, header.ScaleRange.Max, out var amplitudes) ||
                amplitudes == null || !amplitudes.Any())
            {
                waveformInfo = null;
                return false;
            }

            // Sampling settings come from the parent waveform entity rather than from the values
            // parsed from the row; the trigger time is passed only when the row is marked as
            // triggered.
            var dynamicSamplingSettings = DataEntity.ParentWaveformDataEntity.Sampling;

            waveformInfo = new WaveformInfo(dynamicSamplingSettings, timestamp, TimeSpan.Zero,
                triggered ? triggerTime : null, amplitudes, dataFlags.ToLantariaError());

            return true;
        }

        protected override bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp, out float minValue,
            out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue,
            out IEnumerable<string> dataQualityErrors)
        {
            var hasParsedMeasurement = GenericWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp,
                out var _, out var _, out var _, out var _, out var dataFlags, out minValue, out timeOfMinValue,
                out maxValue, out timeOfMaxValue, out var _, out var _, out var _);

            // Data quality errors are taken from the flags even when parsing fails.
            dataQualityErrors = dataFlags.ToLantariaError();

            return hasParsedMeasurement;
        }

        protected override bool TryReadFileHeader()
        {
            // Away from the start of a file there is no header to read and the call succeeds.
            if (IsBeginningOfFile())
            {
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var header))
                {
                    _logger.Error("Failed to read header of file " + ReaderName + ".", Array.Empty<object>());
                    return false;
                }

                // Only the first header read for an index is kept.
                if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
                {
                    _headersByFileIndex.Add(CurrentFileMappingIndex, header);
                }

                // Moves past the header so the next read starts at the first row.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
