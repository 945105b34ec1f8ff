/*
 * Reads rows of version 1.0 MPC4G2 waveform data files and turns them into waveform records or
 * min/max summaries for the shared reader base class. Each row's fixed fields are decoded by the
 * version 1 row parser. A full waveform also needs the file's header, whose point count, data
 * format and scale range drive decoding of the sample block stored elsewhere at the row's offset.
 * The row size comes from the file definition entry for version 1.0.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
    using System.Linq;

    internal class Waveform_1_0_DataReader : Mpc4g2WaveformPointDataReader
    {
        /// <summary>
        /// Looked up once per instance; the static _version below is already initialized by then,
        /// and a missing 1.0 entry in VersionInfos throws at construction.
        /// </summary>
        protected override int RowSize { get; } = Mpc4g2WaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

        public Waveform_1_0_DataReader(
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

        protected override bool TryReadWaveform(
            byte[] rowBytesWithoutTimestamp,
            int fileIndex,
            DateTime timestamp,
            out WaveformInfo waveformInfo)
        {
            // A header that cannot be found, or is null, is treated as an inconsistent archive and
            // throws rather than skipping the row, because samples cannot be decoded without it.
            if (TryGetHeader(fileIndex, out WaveformDataHeader fileHeader) == false || fileHeader == null)
                throw new InvalidOperationException(nameof(fileHeader) + " is null.");

            // Of the decoded fields, only the forwarding flag, supply voltage, data flags, second
            // tacho period and sample offset feed the result; a row that fails to parse yields
            // false without logging.
            if (Mpc4g2WaveformDataFilesReaderV1.TryParseRow(rowBytesWithoutTimestamp, 
                out bool considerForForwarding, 
                out float channelCurrent, 
                out float powerSupplyVoltage, 
                out Mpc4g2DataFlags dataFlags, 
                out TimeSpan tachoPeriod1, 
                out TimeSpan tachoPeriod2, 
                out float channelGap, 
                out float channelDc, 
                out float channelOk,
                out float minChannelDc,
                out float maxChannelDc,
                out float _,
                out int dataLength,
                out float _,
                out DateTime _,
                out float _,
                out DateTime _,
                out float waveformMinValue, 
                out float waveformMaxValue,
                out long dataItemsOffset) == false)
            {
                waveformInfo = null;
                return false;
            }

            // Samples live in a separate variable-size data stream, read at dataItemsOffset and
            // scaled with the header's range. A null or empty result counts as a failure, so the
            // row is logged and dropped.
            if (TryParseVariableSizeDataRow(
                GetVariableSizeDataBinaryReader(fileIndex),
                    dataItemsOffset,
                    fileHeader.PointCount,
                    fileHeader.DataFormat,
                    fileHeader.ScaleRange.Min,
                    fileHeader.ScaleRange.Max,
                    out float[] items) == false
                || items == null || items.Any() == false)
            {
                LogRowParseError(_logger, timestamp, fileIndex);
                waveformInfo = null;
                return false;
            }

            // The supply voltage is only passed on when the row is marked for forwarding;
            // otherwise it is null. Data flags become quality error strings.
            waveformInfo = new WaveformInfo(
                DataEntity.ParentWaveformDataEntity.Sampling,
                timestamp,
                tachoPeriod2,
                considerForForwarding ? powerSupplyVoltage : null,
                items,
                dataFlags.ToLantariaError());

            return true;
        }

        /// <summary>
        /// Answers min/max queries from the fixed row alone, so the variable-size sample stream is
        /// never touched.
        /// </summary>
        protected override bool TryGetMinMaxValues(
            byte[] rowBytesWithoutTimestamp,
            DateTime timestamp,
            out float minValue,
            out DateTime timeOfMinValue,
            out float maxValue,
            out DateTime timeOfMaxValue,
            out IEnumerable<string> dataQualityErrors)
        {
            var success = Mpc4g2WaveformDataFilesReaderV1.TryParseRow(
            rowBytesWithoutTimestamp,
            out _,
            out _,
            out _,
            out Mpc4g2DataFlags dataFlags,
            out _,
            out _,
            out _,
            out _,
            out _,
            out _,
            out _,
            out _,
            out _,
            out minValue,
            out timeOfMinValue,
            out maxValue,
            out timeOfMaxValue,
            out _,
            out _,
            out _);

            // Flags are converted whatever the parse result, so callers should check the returned
            // success first.
            dataQualityErrors = dataFlags.ToLantariaError();
            return success;
        }

        /// <summary>
        /// Selects the 1.0 entry in the file definition, which fixes RowSize.
        /// </summary>
        private static readonly Version _version = new Version(1, 0);

        private static readonly Logger _logger = LoggerProvider.GetLogger(
                typeof(Waveform_1_0_DataReader).FullName);
    }
}
