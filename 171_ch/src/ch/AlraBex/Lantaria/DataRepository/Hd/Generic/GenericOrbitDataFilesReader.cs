/*
 * Turns generic orbit rows into GenericOrbitDataItem objects, each holding an X and a Y
 * GenericWaveformDataItem. TryReadFileHeader must run at the start of each file to capture the
 * data format and scale range in _header, which TryParse needs to decode waveform arrays from the
 * variable-size data file. The fixed row fields come from GenericOrbitDataFile.TryParseRow and the
 * arrays from TryParseVariableSizeDataRow. In header-only mode the arrays are skipped and the
 * items carry no waveform.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    public class GenericOrbitDataFilesReader : HdDynamicDataFilesReader<GenericOrbitDataEntity>
    {
        #region Private fields

        /// <summary>
        /// Header of the file being read, replaced each time TryReadFileHeader reads at the
        /// beginning of a file. TryParse throws while it is still null.
        /// </summary>
        private DataHeaderWithDataFormat _header;
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(GenericOrbitDataFilesReader));
        #endregion

        #region Properties

        protected override int RowSize => GenericOrbitDataFile.RowSize;

        #endregion

        #region Constructors

        public GenericOrbitDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            GenericOrbitDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            bool headerOnly,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(
                fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                dataEntity,
                dataEntityCacheGroup,
                timeRanges,
                headerOnly,
                streamMode,
                filterConstraints)
        {
        }

        #endregion

        #region Overrides

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex,
        out ILantariaDataItem dataItem)
        {
            if (_header == null)
            {
                throw new InvalidOperationException($"_header is null");
            }

            float[] xWaveformValue = null;
            float[] yWaveformValue = null;
            if (!GenericOrbitDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out StandardSamplingSettings samplingSettings,
                out bool hasSpeed,
                out float startSpeedValue,
                out float endSpeedValue,
                out GenericDataFlags xWaveformDataFlags,
                out GenericDataFlags yWaveformDataFlags,
                out long positionInVariableSizeDataStream))
            {
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // In header-only mode the variable-size file is never read, so both arrays stay null
            // and the items below are built from the entity and timestamp alone.
            if (!HeaderOnly)
            {
                if (!GenericOrbitDataFile.TryParseVariableSizeDataRow(
                    GetVariableSizeDataBinaryReader(fileIndex),
                    positionInVariableSizeDataStream,
                    _header.DataFormat,
                    _header.ScaleRange.Min,
                    _header.ScaleRange.Max,
                    out xWaveformValue,
                    out yWaveformValue))
                {
                    dataItem = null;
                    return false;
                }

                // A full read must yield both arrays; a null one makes the whole row fail.
                if (xWaveformValue == null || yWaveformValue == null)
                {
                    dataItem = null;
                    return false;
                }
            }

            // Sampling settings, flags and speeds are attached only when values exist, and without
            // a speed the start and end speeds are passed as null. Both axes receive the same
            // start and end speed because a row stores only one pair.
            GenericWaveformDataItem xWaveformDataItem = xWaveformValue != null
                ? new GenericWaveformDataItem(
                    DataEntity.XWaveform,
                    timestamp,
                    xWaveformDataFlags,
                    xWaveformValue,
                    samplingSettings,
                    hasSpeed ? startSpeedValue : null,
                    hasSpeed ? endSpeedValue : null)
                : new GenericWaveformDataItem(DataEntity.XWaveform, timestamp);

            GenericWaveformDataItem yWaveformDataItem = yWaveformValue != null
                ? new GenericWaveformDataItem(
                    DataEntity.YWaveform,
                    timestamp,
                    yWaveformDataFlags,
                    yWaveformValue,
                    samplingSettings,
                    hasSpeed ? startSpeedValue : null,
                    hasSpeed ? endSpeedValue : null)
                : new GenericWaveformDataItem(DataEntity.YWaveform, timestamp);

            dataItem = new GenericOrbitDataItem(DataEntity, timestamp, xWaveformDataItem, yWaveformDataItem);
            return true;
        }

        /// <summary>
        /// Unlike the counter, this keeps the parsed header in _header for TryParse.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat
                    .TryReadHeader(CurrentBinaryReader,
                    out _header))
                {
                    _logger.Error("Unable to read file header for " + ReaderName + ".");
                    return false;
                }

                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }

        #endregion
    }
}
