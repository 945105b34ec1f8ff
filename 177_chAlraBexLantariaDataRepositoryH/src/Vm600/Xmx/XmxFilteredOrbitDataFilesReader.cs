/*
 * Turns raw filtered-orbit rows into data items for the dynamic-data reading pipeline. The base
 * reader supplies each row's timestamp and the bytes after it. TryParse passes those bytes to
 * XmxFilteredOrbitDataFile.TryParseRow and wraps the decoded fields in an
 * XmxFilteredOrbitDataItem. RowSize tells the base how many bytes make up one row.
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

    public class XmxFilteredOrbitDataFilesReader : HdDynamicDataFilesReader<XmxFilteredOrbitDataEntity>
    {
        /// <summary>
        /// Forwards every argument to the base unchanged, including headerOnly and the stream mode.
        /// </summary>
        public XmxFilteredOrbitDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmxFilteredOrbitDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        protected override int RowSize => XmxFilteredOrbitDataFile.RowSize;

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            if (!XmxFilteredOrbitDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var hasMeasurement, out var xAmplitude, out var xPhase, out var yAmplitude, out var yPhase))
            {
                // On a failed decode the timestamp and file index are logged, and the row produces
                // no item.
                LogRowParseError(_logger, timestamp, fileIndex);

                dataItem = null;
                return false;
            }
            // Speed becomes null when the row says no speed is present, so the stored speed value
            // is ignored in that case.
            dataItem = new XmxFilteredOrbitDataItem(DataEntity, timestamp, hasMeasurement, xAmplitude, xPhase, yAmplitude, yPhase, hasSpeed ? speed : null, flags);
            return true;
        }

        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("20112adf-3b09-4194-b809-e3cefb16a401");
    }
}
