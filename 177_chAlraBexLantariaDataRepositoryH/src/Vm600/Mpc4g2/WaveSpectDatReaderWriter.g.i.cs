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

    internal class Waveform_2_0_DataReader : Mpc4g2WaveformPointDataReader
    {
        protected override int RowSize { get; } = Mpc4g2WaveformDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

        public Waveform_2_0_DataReader(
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
            if (TryGetHeader(fileIndex, out WaveformDataHeader fileHeader) == false || fileHeader == null)
                throw new InvalidOperationException(nameof(fileHeader) + " is null.");

            if (Mpc4g2WaveformFileRowParser_2_0.TryParseRow(rowBytesWithoutTimestamp,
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
                out DateTime dataReceivalTime,
                out long dataItemsOffset) == false)
            {
                waveformInfo = null;
                return false;
            }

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

            waveformInfo = new WaveformInfo(
                DataEntity.ParentWaveformDataEntity.Sampling,
                timestamp,
                tachoPeriod2,
                considerForForwarding ? powerSupplyVoltage : (float?)null,
                items,
                dataFlags.ToLantariaError());

            return true;
        }

        protected override bool TryGetMinMaxValues(
            byte[] rowBytesWithoutTimestamp,
            DateTime timestamp,
            out float minValue,
            out DateTime timeOfMinValue,
            out float maxValue,
            out DateTime timeOfMaxValue,
            out IEnumerable<string> dataQualityErrors)
        {
            var success = Mpc4g2WaveformFileRowParser_2_0.TryParseRow(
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
            out _,
            out _);

            dataQualityErrors = dataFlags.ToLantariaError();
            return success;
        }

        private static readonly Version _version = new Version(2, 0);

        private static readonly Logger _logger = LoggerProvider.GetLogger(
                typeof(Waveform_2_0_DataReader).FullName);
    }
}
