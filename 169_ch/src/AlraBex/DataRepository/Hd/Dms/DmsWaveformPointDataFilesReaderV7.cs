/*
 * Reads waveform points from version 7.0 waveform data files, extending
 * WaveformPointDataWithDataFormatFilesReader. TryReadWaveform first parses the fixed row with
 * DmsWaveformDataWithDataFormatFilesReader.TryParseRow, getting the RMS, flags, delta timestamp
 * and an offset into the variable-size data stream. It then decodes the y values there using that
 * file's header. The 7.0 row yields one more field than the 6.0 row, between the time of the
 * maximum and the offset, and this reader discards it. TryGetMinMaxValues takes the extremes from
 * the fixed row alone.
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
    internal class DmsWaveformPointDataFilesReaderV7 : WaveformPointDataWithDataFormatFilesReader
    {
        private static readonly Version _version = new(7, 0);
        /// <summary>
        /// Static logger shared by all instances. Here it is used only for row parse errors.
        /// </summary>
        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(14694));
        /// <summary>
        /// Taken from the 7.0 entry of the waveform file definition. It must match the row layout
        /// that the 7.0 TryParseRow expects.
        /// </summary>
        protected override int RowSize { get; } = DmsWaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

        public DmsWaveformPointDataFilesReaderV7(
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
        /// It throws only when the file's header is missing or null.
        /// </summary>
        protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo waveformInfo)
        {
            // The header supplies the point count, data format and scale range for the decode.
            // Without it no point can be decoded, so this is an exception rather than a false
            // result.
            if (!TryGetHeader(fileIndex, out var header) || header == null)
                throw new InvalidOperationException(StringTable.Get(15439));

            // The offset is the nineteenth out value here, one position later than in the 6.0
            // parser, because of the extra discarded field just before it.
            if (!DmsWaveformDataWithDataFormatFilesReader.TryParseRow(rowBytesWithoutTimestamp, out var hasRms, out _, out var rms, out var dataFlags, out _, out var deltaTimestamp, 
                    out _, out _, out _, out _, out _, out _, out _,
                    out _, out _, out _, out _, out _,  
                    out var rowPositionInVariableSizeDataStream))
            {
                // The timestamp and file index go into the log so the failing row can be found.
                LogRowParseError(_logger, timestamp, fileIndex);
                waveformInfo = null;
                return false;
            }

            // The variable-size reader is chosen per file by fileIndex. A null or empty y array
            // counts as failure, so a WaveformInfo is built only with at least one value.
            if (!HdWaveformIndexedDataFilesReader.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), 
                    rowPositionInVariableSizeDataStream, header.PointCount, header.DataFormat, header.ScaleRange.Min, header.ScaleRange.Max,
                    out var yWaveformValue) || yWaveformValue == null || !yWaveformValue.Any())
            {
                waveformInfo = null;
                return false;
            }
                
            // rms is passed only when hasRms is true, otherwise null. Sampling comes from the
            // parent waveform entity, not from the file header.
            waveformInfo = new WaveformInfo(DataEntity.ParentWaveformDataEntity.Sampling, timestamp, deltaTimestamp, hasRms ? rms : null, yWaveformValue, dataFlags.ToLantariaError());
            return true;
        }

        /// <summary>
        /// Needs no header or variable-size data, because the extremes and their times are in the
        /// fixed row. dataQualityErrors is assigned even when the parse fails.
        /// </summary>
        protected override bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp,
            out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out IEnumerable<string> dataQualityErrors)
        {
            // The two trailing discards are the extra 7.0 field and the variable-size offset,
            // neither of which min/max reading needs.
            var res = DmsWaveformDataWithDataFormatFilesReader.TryParseRow(rowBytesWithoutTimestamp, out _, out _, out _, out var dataFlags, out _, out _,
                out _, out _, out _, out _, out _, out _, out _,
                out minValue, out timeOfMinValue, out maxValue, out timeOfMaxValue, out _, out _);
            dataQualityErrors = dataFlags.ToLantariaError();
            return res;
        }
    }
}
