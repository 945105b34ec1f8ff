/*
 * Reads scalar rows for one demodulation entity through the static-data reader base, which hands
 * each row's timestamp and remaining bytes to the overrides here. TryParse turns a row into a
 * DemodulationScalarDataItem. The other overrides pull single values, either amplitude or rotation
 * speed, from the raw bytes without building an item, for prioritisation, speed checks and
 * per-dimension lookups.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData
{
    internal class ScalarDataFilesReader : HdStaticDataFilesReader<IDemodulationScalarDataEntity>
    {
        /// <summary>
        /// Tells the base how many bytes each row spans: the static fields plus the amplitude.
        /// </summary>
        protected override int RowSize => ScalarDataFile.RowSize;

        public ScalarDataFilesReader(
            IEnumerable<IHdFileMapping>               fileMappings,
            IFilesArchive                             filesArchive,
            IFilesLock                                filesLock,
            IFileHeaderInformation                    fileHeaderInformation,
            IDemodulationScalarDataEntity             dataEntity,
            DataEntityCacheGroup                      dataEntityCacheGroup,
            IEnumerable<TimeRange>                    timeRanges,
            FileArchiveStreamMode                     streamMode,
            params IDataFilterConstraint[]            filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup,
                   timeRanges, streamMode, filterConstraints)
        {
        }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex,
                                         out ILantariaDataItem dataItem)
        {
            if(!ScalarDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags,
                                           out var amplitude, out var severity))
            {
                // Any parse failure, whether in the static prefix or in the amplitude, yields a
                // null item and false.
                dataItem = null;
                return false;
            }

            // Speed becomes null when the row says none was recorded, so a stored speed value is
            // ignored in that case.
            dataItem = new DemodulationScalarDataItem(DataEntity, timestamp, amplitude, flags, hasSpeed ? speed : null)
            {
                SeverityLevel = severity
            };
            
            return true;
        }

        /// <summary>
        /// Amplitude is the prioritisation value, and it is read from its fixed offset without
        /// parsing the rest of the row.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            return ScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);
        }

        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return StaticData.StaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            // Amplitude and rotation speed are served from the raw row. A speed lookup counts as
            // found only on Success, so any other ParseBlockValueResult becomes false. All other
            // dimensions fall through to the base.
            if(Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return ScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            {
                return StaticData.StaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
            }

            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
