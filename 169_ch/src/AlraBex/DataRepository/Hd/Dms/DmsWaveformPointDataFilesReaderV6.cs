/*
 * Reads waveform points from version 6.0 waveform data files, extending
 * WaveformPointDataWithDataFormatFilesReader. For a row whose timestamp is already removed,
 * TryReadWaveform works in two steps. It first parses the fixed part with
 * DmsWaveformDataHdFileReader.TryParseRow, getting the RMS flag and value, the data flags, the
 * delta timestamp and an offset into the file's variable-size data stream. It then decodes the y
 * values at that offset, using the point count, data format and scale range from that file's
 * header. TryGetMinMaxValues parses the same fixed part but keeps only the extremes, their times
 * and the flags.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace AlraBex.DataRepository.Hd.Dms
{
    internal class DmsWaveformPointDataFilesReaderV6 : WaveformPointDataWithDataFormatFilesReader
    {
        private static readonly Version _version = new(6, 0);
        /// <summary>
        /// Static logger shared by all instances. Here it is used only for row parse errors.
        /// </summary>
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(15370));
        /// <summary>
        /// Taken from the 6.0 entry of the waveform file definition, so rows are laid out as in the
        /// 6.0 waveform files.
        /// </summary>
        protected override int RowSize { get; } = DmsWaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;
        public DmsWaveformPointDataFilesReaderV6(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            WaveformPointDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        /// <summary>
        /// Returns false with a null waveformInfo when the row does not parse or yields no values.
        /// It throws only when the file's header is unavailable.
        /// </summary>
        protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo waveformInfo)
        {
            // Unlike a bad row, a missing or null header throws instead of returning false. The
            // header supplies the point count, data format and scale range that the decode below
            // needs.
            if (!TryGetHeader(fileIndex, out var header) || header == null)
            {
                throw new InvalidOperationException(StringTable.Get(15592));
            }

            // Of all the parsed fields, only hasRms, rms, dataFlags, deltaTimestamp and the
            // variable-size offset are used. The offset is the last out value in the 6.0 row
            // layout.
            if (!DmsWaveformDataHdFileReader.TryParseRow(rowBytesWithoutTimestamp, out var hasRms, out _, out var rms, out var dataFlags, out _, out var deltaTimestamp, 
                    out _, out _, out _, out _, out _, out _, out _,
                    out _, out _, out _, out _, out var rowPositionInVariableSizeDataStream))
            {
                // The timestamp and file index go into the log so the failing row can be found.
                LogRowParseError(_logger, timestamp, fileIndex);
                waveformInfo = null;
                return false;
            }

            // The variable-size reader is chosen per file by fileIndex. A null or empty y array
            // counts as failure, so a WaveformInfo is built only when there is at least one value.
            if (!HdWaveformIndexedDataFilesReader.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), 
                    rowPositionInVariableSizeDataStream, header.PointCount, header.DataFormat, header.ScaleRange.Min, header.ScaleRange.Max,
                    out var yWaveformValue) || yWaveformValue == null || !yWaveformValue.Any())
            {
                waveformInfo = null;
                return false;
            }

            // rms is passed only when hasRms is true, otherwise null, so an absent RMS is not read
            // as zero. Sampling comes from the parent waveform entity, not from the file header.
            waveformInfo = new WaveformInfo(DataEntity.ParentWaveformDataEntity.Sampling, timestamp, deltaTimestamp, hasRms ? rms : null, yWaveformValue, dataFlags.ToLantariaError());
            return true;
        }

        /// <summary>
        /// Needs neither the header nor the variable-size data, because the extremes and their
        /// times are in the fixed row itself. dataQualityErrors is assigned whether or not the
        /// parse succeeds, and the parse result is returned unchanged.
        /// </summary>
        protected override bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp,
            out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out IEnumerable<string> dataQualityErrors)
        {
            var res = DmsWaveformDataHdFileReader.TryParseRow(rowBytesWithoutTimestamp, out _, out _, out _, out var dataFlags, out _, out _,
                out _, out _, out _, out _, out _, out _, out _,
                out minValue, out timeOfMinValue, out maxValue, out timeOfMaxValue, out _);
            // On a failed parse this converts whatever TryParseRow left in dataFlags.
            dataQualityErrors = dataFlags.ToLantariaError();
            return res;
        }
    }
}
