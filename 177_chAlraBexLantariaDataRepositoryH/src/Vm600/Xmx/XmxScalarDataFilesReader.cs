/*
 * Turns stored scalar rows back into XmxScalarDataItem objects for one scalar entity and answers
 * amplitude and speed queries on raw rows. The HdStaticDataFilesReader base hands each row to
 * these overrides with its timestamp removed. XmxScalarDataFile decodes the layout, and speed is
 * read through the static-part parser in XmxStaticDataFile.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{

    internal class XmxScalarDataFilesReader : HdStaticDataFilesReader<IXmxScalarDataEntity>
    {
        protected override int RowSize => XmxScalarDataFile.RowSize;

        public XmxScalarDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IXmxScalarDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<TimeRange> timeRanges,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        /// <summary>
        /// A row that fails to parse yields a null item and false, so the base never receives a
        /// partial item.
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // Any failure has already been logged inside XmxScalarDataFile.TryParseRow.
            if (!XmxScalarDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out bool hasSpeed,
                out float speed,
                out XmxDataFlags flags,
                out float amplitude,
                out SeverityLevel severityLevel))
            {
                dataItem = null;
                return false;
            }

            // Speed is passed only when the row flags it as present and is null otherwise;
            // severity is set through the object initializer.
            dataItem = new XmxScalarDataItem(
                DataEntity,
                timestamp,
                amplitude,
                flags,
                hasSpeed ? speed : null)
            {
                SeverityLevel = severityLevel
            };

            return true;
        }

        /// <summary>
        /// Amplitude serves as the prioritization value and is read at a fixed offset without
        /// decoding the rest of the row.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
        {
            return XmxScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);
        }

        /// <summary>
        /// Passes the parser's full result through instead of collapsing it to a bool.
        /// </summary>
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        /// <summary>
        /// Only Amplitude and RotationSpeed are read here; every other dimension goes to the base
        /// implementation.
        /// </summary>
        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return XmxScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            {
                // Only ParseBlockValueResult.Success counts as a value.
                return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
            }

            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
