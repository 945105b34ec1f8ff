/*
 * Decodes spectrum rows into GenericSpectrumDataItem objects. TryReadFileHeader has to run at the
 * start of each file to store _header (data format and scale range) before TryParse is called.
 * TryParse decodes the fixed row with GenericSpectrumDataFile.TryParseRow. Unless HeaderOnly is
 * set, it then seeks the variable size stream and reads polar values when the row has a phase, or
 * plain floats otherwise. Speed lookups go through TryParseRowSpeed and never touch the variable
 * size stream.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    internal class HdGenericSpectrumDataFilesReader : HdDynamicDataFilesReader<GenericSpectrumDataEntity>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(HdGenericSpectrumDataFilesReader));

        /// <summary>
        /// Replaced at the start of each file, so each file's rows are decoded with that file's own
        /// data format and scale range.
        /// </summary>
        private DataHeaderWithDataFormat _header;

        protected override int RowSize => GenericSpectrumDataFile.RowSize;

        public HdGenericSpectrumDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            GenericSpectrumDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            bool headerOnly,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints) :
            base(fileMappings,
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

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // A missing header is an error in call order rather than bad data, so this throws
            // instead of returning false.
            if (_header == null)
            {
                throw new InvalidOperationException("No header available while required!");
            }

            float[] values = null;
            LantariaPolarValue[] valuesWithPhase = null;

            if (!GenericSpectrumDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out var samplingSettings,
                out var hasSpeed,
                out var startSpeedValue,
                out var endSpeedValue,
                out var dataFlags,
                out var hasPhase,
                out var positionInVariableSizeDataStream))
            {
                // Only failures in the fixed part are logged here; failures in the variable part
                // below return false without a log from this class.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // The phase flag in the row decides which overload runs and whether the item holds
            // LantariaPolarValue or float values.
            if (hasPhase)
            {
                // With HeaderOnly set, the variable size stream is never read and the item carries
                // only the entity and the timestamp.
                if (!HeaderOnly)
                {
                    // Each file index has its own variable size reader, so the offset is read in
                    // the stream that belongs to this row's file.
                    if (!GenericSpectrumDataFile.TryParseVariableSizeDataRow(
                        GetVariableSizeDataBinaryReader(fileIndex),
                        positionInVariableSizeDataStream,
                        _header.DataFormat,
                        _header.ScaleRange.Min,
                        _header.ScaleRange.Max,
                        out valuesWithPhase))
                    {
                        dataItem = null;
                        return false;
                    }

                    // A null array counts as a failed row here, with the item set to null.
                    if (valuesWithPhase == null)
                    {
                        if (!HeaderOnly)
                        {
                            dataItem = null;
                            return false;
                        }

                        dataItem = new GenericSpectrumDataItem(DataEntity, timestamp);
                    }
                    else
                    {
                        // The speeds are passed only when the row's speed flag is set; otherwise
                        // null is passed even though NaN or stored values were read.
                        dataItem = new GenericSpectrumDataItem(
                            DataEntity,
                            timestamp,
                            dataFlags,
                            valuesWithPhase,
                            samplingSettings,
                            hasSpeed ? startSpeedValue : null,
                            hasSpeed ? endSpeedValue : null);
                    }
                }
                else
                {
                    dataItem = new GenericSpectrumDataItem(DataEntity, timestamp);
                }
            }
            else
            {
                // This is the same flow as the phase branch, but it decodes plain floats.
                if (!HeaderOnly)
                {
                    if (!GenericSpectrumDataFile.TryParseVariableSizeDataRow(
                        GetVariableSizeDataBinaryReader(fileIndex),
                        positionInVariableSizeDataStream,
                        _header.DataFormat,
                        _header.ScaleRange.Min,
                        _header.ScaleRange.Max,
                        out values))
                    {
                        dataItem = null;
                        return false;
                    }

                    if (values == null)
                    {
                        if (!HeaderOnly)
                        {
                            dataItem = null;
                            return false;
                        }

                        dataItem = new GenericSpectrumDataItem(DataEntity, timestamp);
                    }
                    else
                    {
                        dataItem = new GenericSpectrumDataItem(
                            DataEntity,
                            timestamp,
                            dataFlags,
                            values,
                            samplingSettings,
                            hasSpeed ? startSpeedValue : null,
                            hasSpeed ? endSpeedValue : null);
                    }
                }
                else
                {
                    dataItem = new GenericSpectrumDataItem(DataEntity, timestamp);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the speed from the fixed row bytes alone, so no header or variable stream is
        /// needed.
        /// </summary>
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed) => GenericSpectrumDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);

        protected override bool TryReadFileHeader()
        {
            if (this.IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(
                    base.CurrentBinaryReader,
                    out _header))
                {
                    _logger.Error("Unable to retrieve data file header in " + ReaderName + ". Data file header is empty or the data format is unknown.");
                    return false;
                }

                // Rows are read only after this step, so the position must be moved past the
                // header first; otherwise each row would start inside the header.
                base.PositionInFile += this.HeaderSizeInBytes;
            }
            return true;
        }
    }
}
