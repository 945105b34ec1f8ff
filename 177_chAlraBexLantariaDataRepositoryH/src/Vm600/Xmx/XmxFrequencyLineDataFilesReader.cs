/*
 * Reads frequency-line rows for the static-data reading pipeline. TryParse decodes a whole row
 * into an XmxFrequencyLineDataItem. The other overrides read single values straight from the row
 * bytes: amplitude is the prioritization value, and speed comes from the static part.
 * TryGetFloatValue maps the Amplitude, RotationSpeed and Frequency dimensions to their readers and
 * sends every other dimension to the base.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using System;
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    using ch.AlraBex.Lantaria.Vm600.Xmx;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

    internal class XmxFrequencyLineDataFilesReader : HdStaticDataFilesReader<XmxFrequencyLineDomainDataEntity>
    {
        /// <summary>
        /// Unlike the dynamic reader, this constructor takes no headerOnly flag.
        /// </summary>
        public XmxFrequencyLineDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmxFrequencyLineDomainDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        protected override int RowSize => XmxFrequencyLineDataFile.RowSize;

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            if (!XmxFrequencyLineDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var frequencyLineValue, out var severityLevel))
            {
                // A failed decode is logged with the timestamp and file index, and the row yields
                // no item.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }
            // Speed is null when the row has no speed. Severity is set through the initializer
            // rather than the constructor.
            dataItem = new XmxFrequencyLineDataItem(DataEntity, timestamp, frequencyLineValue, flags, hasSpeed ? speed : null) { SeverityLevel = severityLevel };
            return true;
        }

        /// <summary>
        /// Reads only the amplitude float, so ranking rows does not require decoding the full row.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            return XmxFrequencyLineDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        /// <summary>
        /// Returns the static parser's ParseBlockValueResult unchanged, so callers see more than
        /// plain success or failure.
        /// </summary>
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (dimensionIdentifier.Equals(DimensionIdentifier.Amplitude))
            {
                return XmxFrequencyLineDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }
            if (dimensionIdentifier.Equals(DimensionIdentifier.RotationSpeed))
            {
                // Only ParseBlockValueResult.Success counts as true; every other result is
                // reported as failure.
                return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
            }

            if (dimensionIdentifier.Equals(DimensionIdentifier.Frequency))
            {
                return XmxFrequencyLineDataFile.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
            }

            // Any dimension not matched above falls back to the base implementation.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }

        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("0cb3ab67-63d3-4f1a-936b-3852363f5a19");
    }
}
