/*
 * Reads generic frequency line rows (amplitude and frequency) through the static-files reading
 * base class. TryParse builds full GenericFrequencyLineDataItem objects through
 * GenericFrequencyLineDataFileContent.TryParseRow. The other overrides read a single value
 * straight from the row bytes without building an item: the amplitude for prioritization, the
 * speed, and float values chosen by dimension. The row layout in
 * GenericFrequencyLineDataFileContent fixes every offset used here.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <inheritdoc cref="HdStaticDataFilesReader{GenericFrequencyLineDataEntity}" />
    /// <summary>
    /// A reader of amplitude/frequency generic data.
    /// </summary>
    internal class GenericFrequencyLineDataFileReader : HdStaticDataFilesReader<GenericFrequencyLineDataEntity>
    {
        /// <summary>
        /// Fixes how many bytes the base reader steps over for each row.
        /// </summary>
        protected override int RowSize => GenericFrequencyLineDataFileContent.RowSize;

        /// <summary>
        /// Unlike the dynamic-file readers, this one takes no headerOnly flag.
        /// </summary>
        public GenericFrequencyLineDataFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, GenericFrequencyLineDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings,
            filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        /// <inheritdoc />
        protected override bool TryParse(System.DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // A failed parse is already logged inside TryParseRow, so this method does not log
            // again.
            if (GenericFrequencyLineDataFileContent.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags,
                    out var frequencyLineValue, out var severityLevel))
            {
                // A missing speed becomes null, and the severity level read from the static part
                // is copied onto the item.
                dataItem = new GenericFrequencyLineDataItem(DataEntity, timestamp, frequencyLineValue, flags, hasSpeed ? speed : null)
                {
                    SeverityLevel = severityLevel
                };
                return true;
            }

            // The out value is null on failure, and the base reader decides how to handle the
            // rejected row.
            dataItem = null;
            return false;
        }

        /// <inheritdoc />
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude) =>
            GenericFrequencyLineDataFileContent.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);

        /// <inheritdoc />
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) =>
            GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

        /// <inheritdoc />
        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, System.DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            // Only amplitude, rotation speed and frequency are read here; any other dimension goes
            // to the base class.
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
                return GenericFrequencyLineDataFileContent.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);

            // Speed reading has more than two outcomes, so only Success counts as a value. Any
            // other result, such as a row without speed, returns false.
            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
                return GenericDynamicDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;

            if (Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
                return GenericFrequencyLineDataFileContent.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);

            // Whatever the base class returns for other dimensions applies unchanged.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
