/*
 * Decodes rows of phasor data files for one phasor data entity, as the hook methods of the generic
 * HdStaticDataFilesReader base. Each row arrives as bytes without its timestamp, and the timestamp
 * is passed in separately. TryParse turns a full row into an XmcPhasorDataItem. The other
 * overrides pull single float values out of the row: the prioritization value, the speed, or one
 * named dimension. Phasor-specific fields are decoded by XmcPhasorDataFile, while speed goes
 * through the XmcStaticDataFile helper.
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
    internal class XmcPhasorDataFileStaticDataFilesReader : HdStaticDataFilesReader<XmcMachinePhasorDataEntity>
    {
        public XmcPhasorDataFileStaticDataFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            XmcMachinePhasorDataEntity dataEntity,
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
        /// Taken from XmcPhasorDataFile, so the reader and the row parser below agree on the row
        /// layout.
        /// </summary>
        protected override int RowSize => XmcPhasorDataFile.RowSize;

        /// <summary>
        /// Decodes every field of the row in one call. The call fails as a whole if any field
        /// fails, and no partial item is produced.
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            if (!XmcPhasorDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out var hasSpeed,
                out var speed,
                out var flags,
                out var phasorValue,
                out var severityLevel))
            {
                // On a failed parse the caller gets null together with false, so it must check the
                // return value before using the item.
                dataItem = null;
                return false;
            }

            // Speed is passed only when the row marks it as present; otherwise null is passed so
            // the item carries no speed.
            dataItem = new XmcPhasorDataItem(
                DataEntity,
                timestamp,
                phasorValue,
                flags,
                hasSpeed ? speed : null);

            // Severity is not a constructor argument, so it is assigned after construction.
            // Without this line the item would keep its default severity.
            dataItem.SeverityLevel = severityLevel;

            return true;
        }

        /// <summary>
        /// Rows are prioritized by their amplitude, which is read directly without decoding the
        /// rest of the row.
        /// </summary>
        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            return XmcPhasorDataFile.TryParseRowAmplitude(
                rowBytesWithoutTimestamp,
                out value);
        }

        /// <summary>
        /// Returns the three-state ParseBlockValueResult from the static-row helper unchanged,
        /// instead of a bool.
        /// </summary>
        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmcStaticDataFile.TryParseRowSpeed(
                rowBytesWithoutTimestamp,
                out speed);
        }

        /// <summary>
        /// Each dimension this file stores or can derive (amplitude, rotation speed, phase,
        /// frequency, and Cartesian X/Y) is handled here. Any other dimension falls through to the
        /// base implementation.
        /// </summary>
        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
            {
                return XmcPhasorDataFile.TryParseRowAmplitude(
                    rowBytesWithoutTimestamp,
                    out value);
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
            {
                // Only ParseBlockValueResult.Success counts as a value; every other result is
                // reported as false.
                return XmcStaticDataFile.TryParseRowSpeed(
                    rowBytesWithoutTimestamp,
                    out value) == ParseBlockValueResult.Success;
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
            {
                return XmcPhasorDataFile.TryParseRowPhase(
                    rowBytesWithoutTimestamp,
                    out value);
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.Frequency))
            {
                return XmcPhasorDataFile.TryParseRowFrequency(
                    rowBytesWithoutTimestamp,
                    out value);
            }
            // X is derived from amplitude and phase by converting the polar value to Cartesian
            // form. Both fields must parse for a value to be produced.
            if (Equals(dimensionIdentifier, DimensionIdentifier.X))
            {
                if (XmcPhasorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude)
                    && XmcPhasorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
                {
                    var polarValue = new LantariaPolarValue(amplitude, phase);
                    value = polarValue.ConvertToCartesian().X;
                    return true;
                }
                else
                {
                    // If either amplitude or phase fails to parse, the output is 0 and false is
                    // returned, so no half-derived value leaks out.
                    value = 0.0f;
                    return false;
                }
            }
            if (Equals(dimensionIdentifier, DimensionIdentifier.Y))
            {
                if (XmcPhasorDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out var amplitude)
                    && XmcPhasorDataFile.TryParseRowPhase(rowBytesWithoutTimestamp, out var phase))
                {
                    var polarValue = new LantariaPolarValue(amplitude, phase);
                    value = polarValue.ConvertToCartesian().Y;
                    return true;
                }
                else
                {
                    value = 0.0f;
                    return false;
                }
            }
            // Dimensions not listed above are resolved by the base class.
            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }
    }
}
