/*
 * Connects frequency-line HD data files to the generic reader framework. The builder exposes two
 * delegates that create a reader or a counter from the same file mappings, archive, lock, header
 * information, time ranges and filter constraints. The counter only contributes the row size. The
 * reader parses rows through XmcFrequencyLineDataFile into XmcFrequencyLineDataItem objects and
 * ranks rows by amplitude. It answers amplitude, rotation speed and frequency requests and hands
 * any other dimension to its base, with speed read by the same XmcStaticDataFile routine the
 * Cartesian pair reader uses.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcFrequencyLineDataFileBuilder : HdDataFilesReaderBuilder<XmcMachineFrequencyLineDataEntity>
    {
        /// <summary>
        /// Maps the builder's generic reader signature onto XmcFrequencyLineDataFileReader, passing
        /// the entity, cache group, time ranges, stream mode and constraints straight through.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
             new XmcFrequencyLineDataFileReader(
                fileMappings,
                filesArchive, filesLock, fileHeaderInformation,
                entity, entityCache,
                timeRanges,
                streamMode,
                filterConstraints);

        /// <summary>
        /// A counter needs no entity, cache group or stream mode, so this delegate passes on only
        /// the file access objects, time ranges and constraints.
        /// </summary>
        protected override DataFileCounterConstructor CounterConstructor { get; } =
            (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
                new XmcFrequencyLineDataFileCounter(
                fileMappings,
                filesArchive, filesLock, fileHeaderInformation,
                timeRanges,
                filterConstraints);

        public XmcFrequencyLineDataFileBuilder()
        {
        }
    }

    /// <summary>
    /// Uses XmcFrequencyLineDataFile.RowSize, as the reader does, so both advance through a file by
    /// the same row length.
    /// </summary>
    internal class XmcFrequencyLineDataFileCounter : HdDataCounterFilesReader
    {
        protected override int RowSize => XmcFrequencyLineDataFile.RowSize;

        public XmcFrequencyLineDataFileCounter(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }

    internal class XmcFrequencyLineDataFileReader : HdStaticDataFilesReader<XmcMachineFrequencyLineDataEntity>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcFrequencyLineDataFileReader));

        protected override int RowSize => XmcFrequencyLineDataFile.RowSize;

        public XmcFrequencyLineDataFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            XmcMachineFrequencyLineDataEntity dataEntity, ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
            FileArchiveStreamMode streamMode,
            params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        { }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem)
        {
            if (!XmcFrequencyLineDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out var hasSpeed, out var speedValue, out var waveformDataFlags,
                out var frequencyLineValue,
                out var severityLevel))
            {
                // A row that fails to parse is logged with its timestamp and file index, and the
                // out item is nulled before false is returned.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // Speed is attached only when the row's flag marks it as present; otherwise null is
            // passed in place of speedValue.
            dataItem = new XmcFrequencyLineDataItem(
                DataEntity, timestamp,
                frequencyLineValue, waveformDataFlags, hasSpeed ? speedValue : null)
            { SeverityLevel = severityLevel };
            return true;
        }

        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            // Rows are ranked by amplitude alone, read straight from the row bytes without
            // building a data item; a failed read returns false.
            return XmcFrequencyLineDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (dimensionIdentifier.Equals(DimensionIdentifier.Amplitude))
            {
                return XmcFrequencyLineDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }
            if (dimensionIdentifier.Equals(DimensionIdentifier.RotationSpeed))
            {
                // Only a Success parse result counts; every other ParseBlockValueResult is turned
                // into false.
                return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
            }
            if (dimensionIdentifier.Equals(DimensionIdentifier.Frequency))
            {
                return XmcFrequencyLineDataFile.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
            }

            // Dimensions other than amplitude, rotation speed and frequency are resolved by the
            // base reader.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
