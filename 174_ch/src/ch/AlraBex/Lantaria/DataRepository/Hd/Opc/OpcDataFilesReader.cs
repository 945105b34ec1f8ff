/*
 * Reads OPC rows back from HD static data files. The base reader walks the files in steps of
 * RowSize and hands each row's bytes after the timestamp to TryParse, which builds an OpcDataItem
 * or logs and rejects the row. Both the prioritization value and the Amplitude dimension come from
 * the row amplitude through OpcDataFile.TryParseRowAmplitude. Any other dimension is left to the
 * base class.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    internal class OpcDataFilesReader : HdStaticDataFilesReader<OpcDataEntity>
    {
        /// <summary>
        /// One logger shared by all instances, used only to report rows that fail to parse.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(OpcDataFilesReader));

        protected override int RowSize
        {
            // Must match the writer's row layout, or every row after the first would be read from
            // the wrong offset.
            get { return OpcDataFile.RowSize; }
        }

        public OpcDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            OpcDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

#pragma warning disable 672
        /// <summary>
        /// The timestamp is already split off by the caller; fileIndex is used only in the error
        /// log.
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
#pragma warning restore 672
        {
            dataItem = null;

            // On failure the row is logged with its timestamp and file index, and false is
            // returned with dataItem left null.
            if (!OpcDataFile.TryParseRow(rowBytesWithoutTimestamp, out float value, out SeverityLevel level, out OpcQuality opcQuality, out bool hasOriginalTimestamp, out DateTime originalTimestamp))
            {
                LogRowParseError(_logger, timestamp, fileIndex);

                return false;
            }

            // The original timestamp is passed only when the row marks it as present; otherwise
            // the item gets none.
            dataItem = new OpcDataItem(DataEntity, timestamp, value, opcQuality, hasOriginalTimestamp ? originalTimestamp : (DateTime?)null)
            {
                SeverityLevel = level
            };

            return true;
        }

        /// <summary>
        /// Prioritization uses the same amplitude that the Amplitude dimension returns.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            return OpcDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            // The static Equals also handles a null dimensionIdentifier without throwing.
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return OpcDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }

            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
