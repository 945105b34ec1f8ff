/*
 * Decodes the fixed-size rows of filtered orbit data files into GenericFilteredOrbitDataItem
 * objects for the dynamic-files reading base class. The base reader passes each row's timestamp
 * and its remaining bytes to TryParse. TryParse hands the bytes to
 * GenericFilteredOrbitDataFile.TryParseRow and wraps the decoded fields with the reader's data
 * entity. RowSize comes from the same file description, so the reader and the row parser agree on
 * how many bytes make up a row.
 */
using System.Collections.Generic;
using System.Reflection;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    internal class GenericFilteredOrbitDataFileReader : HdDynamicDataFilesReader<GenericFilteredOrbitDataEntity>
    {
        /// <summary>
        /// Shared by every instance; used only to report rows that fail to parse.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <inheritdoc />
        protected override int RowSize => GenericFilteredOrbitDataFile.RowSize;

        /// <summary>
        /// Adds nothing of its own: all arguments, including headerOnly and the stream mode, go to
        /// the base reader unchanged.
        /// </summary>
        public GenericFilteredOrbitDataFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, GenericFilteredOrbitDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly,
                streamMode, filterConstraints)
        {
        }

        /// <inheritdoc />
        protected override bool TryParse(System.DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            if (GenericFilteredOrbitDataFile.TryParseRow(rowBytesWithoutTimestamp, out var samplingSettings, out var hasSpeed, out var speed,
                    out var flags, out var hasMeasurement, out var xAmplitude, out var xPhase, out var yAmplitude, out var yPhase))
            {
                // The speed becomes null when the row has no speed, so a speed that was never
                // stored cannot be read as a real value.
                dataItem = new GenericFilteredOrbitDataItem(DataEntity, timestamp, hasMeasurement, xAmplitude, xPhase, yAmplitude, yPhase,
                    hasSpeed ? speed : null, flags, samplingSettings);
                return true;
            }

            // Cannot parse this row, log the error.
            LogRowParseError(_logger, timestamp, fileIndex);
            // On failure the out value is set to null before returning false, and the base reader
            // decides what to do with the row.
            dataItem = null;
            return false;
        }
    }
}
