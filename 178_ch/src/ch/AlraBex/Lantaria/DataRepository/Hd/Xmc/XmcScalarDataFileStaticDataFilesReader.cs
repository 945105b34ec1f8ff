/*
 * Decodes rows of scalar data files for one scalar data entity, as the hook methods of
 * HdStaticDataFilesReader. TryParse builds an XmcScalarDataItem from a full row. The other
 * overrides extract the amplitude, which is used both as the prioritization value and as the
 * Amplitude dimension, and the speed. Row decoding goes through XmcScalarDataFile, and speed goes
 * through XmcStaticDataFile.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcScalarDataFileStaticDataFilesReader : HdStaticDataFilesReader<IXmcScalarDataEntity>
    {
        public XmcScalarDataFileStaticDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IXmcScalarDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints) : base(
                fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                dataEntity,
                dataEntityCacheGroup,
                timeRanges,
                streamMode,
                filterConstraints)
        {
        }

        /// <summary>
        /// Must match the layout XmcScalarDataFile parses, which is the static row plus one float.
        /// </summary>
        protected override int RowSize => XmcScalarDataFile.RowSize;

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // The parsed amplitude becomes the item's value.
            if (!XmcScalarDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out var hasSpeed,
                out var speed,
                out var flags,
                out var value,
                out var severityLevel))
            {
                // Returns the default (null) item together with false when the row cannot be
                // decoded.
                dataItem = default;
                return false;
            }
            // Speed is passed only when the row marks it as present, and null is passed otherwise.
            dataItem = new XmcScalarDataItem(
                DataEntity,
                timestamp,
                value,
                flags,
                hasSpeed ? speed : null);
            // Severity is assigned after construction because the constructor does not take it.
            dataItem.SeverityLevel = severityLevel;
            return true;
        }

        /// <summary>
        /// Prioritization uses the amplitude read at its fixed offset, without decoding the full
        /// row.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            return XmcScalarDataFile.TryParseRowAmplitude(
                rowBytesWithoutTimestamp,
                out amplitude);
        }

        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmcStaticDataFile.TryParseRowSpeed(
                rowBytesWithoutTimestamp,
                out speed);
        }

        /// <summary>
        /// Only Amplitude and RotationSpeed are answered here; all other dimensions are resolved by
        /// the base class.
        /// </summary>
        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return XmcScalarDataFile.TryParseRowAmplitude(
                    rowBytesWithoutTimestamp,
                    out value);
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            {
                // Any ParseBlockValueResult other than Success is reported as no value.
                return XmcStaticDataFile.TryParseRowSpeed(
                    rowBytesWithoutTimestamp,
                    out value) == ParseBlockValueResult.Success;
            }
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
