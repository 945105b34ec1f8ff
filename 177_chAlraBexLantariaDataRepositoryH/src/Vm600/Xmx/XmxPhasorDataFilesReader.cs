/*
 * Turns stored phasor rows back into data items for one phasor entity and answers per-dimension
 * queries on raw rows. The HdStaticDataFilesReader base passes each row to these overrides with
 * its timestamp split off. XmxPhasorDataFile decodes the row layout, and speed goes through the
 * static-part parser in XmxStaticDataFile. Cartesian X and Y are not read from the row but
 * computed from amplitude and phase on demand.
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

    internal class XmxPhasorDataFilesReader : HdStaticDataFilesReader<XmxPhasorDomainDataEntity>
    {
        /// <summary>
        /// Byte length of one phasor row, taken from the layout class so that the reader and the
        /// layout stay in step.
        /// </summary>
        protected override int RowSize => XmxPhasorDataFile.RowSize;

        public XmxPhasorDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive           filesArchive,
            IFilesLock              filesLock, 
            IFileHeaderInformation  fileHeaderInformation, 
            XmxPhasorDomainDataEntity dataEntity, 
            DataEntityCacheGroup    dataEntityCacheGroup,
            IEnumerable<TimeRange>  timeRanges,
            FileArchiveStreamMode streamMode,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
        }

        /// <summary>
        /// The timestamp arrives separately because the row bytes no longer hold it; the row
        /// supplies the phasor value, flags, severity and an optional speed.
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            XmxPhasorDataFile.TryParseRow(rowBytesWithoutTimestamp,
                out bool hasSpeed,
                out float speed,
                out XmxDataFlags flags,
                out LantariaPhasorValue value,
                out SeverityLevel severityLevel);

            // Speed is kept only when the row marks it as present and is null otherwise; severity
            // is set through the object initializer.
            dataItem = new XmxPhasorDataItem(
                DataEntity,
                timestamp,
                value,
                flags,
                hasSpeed ? speed : null)
            {
                SeverityLevel = severityLevel
            };

            return true;
        }

        /// <summary>
        /// Amplitude is the value handed to the base as this row's prioritization value.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            return XmxPhasorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
        }

        /// <summary>
        /// Returns the parser's full result rather than a bool, so the base can tell its outcomes
        /// apart.
        /// </summary>
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        /// <summary>
        /// Reads one dimension directly from the row without building a data item; dimensions not
        /// matched here fall through to the base.
        /// </summary>
        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return XmxPhasorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            {
                // Only ParseBlockValueResult.Success counts; any other outcome reports false.
                return XmxStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
            {
                return XmxPhasorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out value);
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
            {
                return XmxPhasorDataFile.TryParseRowFrequency(rowBytesWithoutTimestamp, out value);
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.X))
            {
                // Both amplitude and phase must parse; && skips the phase parse when the amplitude
                // parse has already failed.
                if (XmxPhasorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out float amplitude)
                    && XmxPhasorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out float phase))
                {
                    // The polar pair is converted to Cartesian form and only X is kept; the Y
                    // branch below repeats this for the other component.
                    value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().X;
                    return true;
                }

                // On failure the out value is 0, and false tells the caller to ignore it.
                value = 0;
                return false;
            }

            if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
            {
                if (XmxPhasorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out float amplitude)
                    && XmxPhasorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out float phase))
                {
                    value = new LantariaPolarValue(amplitude, phase).ConvertToCartesian().Y;
                    return true;
                }

                value = 0;
                return false;
            }

            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
