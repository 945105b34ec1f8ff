/*
 * Reads fixed-size Cartesian pair rows from HD data files and turns them into data items, with a
 * companion counter that only supplies the row size. The reader fills in the hooks of its
 * static-file base: TryParse builds a full item, TryParsePrioritizationValue yields a ranking
 * number, and TryParseSpeedValue and TryGetFloatValue pull single values out of a row. Every hook
 * works on the row bytes without the timestamp, through the static parsers of
 * XmcCartesianPairDataFile, and speed through XmcStaticDataFile. Horizontal and vertical gaps are
 * served only when the entity is a shaft centerline entity.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    /// <summary>
    /// Both this counter and the reader take RowSize from XmcCartesianPairDataFile, so they step
    /// through rows of the same length; everything else comes from the base counter.
    /// </summary>
    internal class XmcCartesianPairDataFileCounter : HdDataCounterFilesReader
    {
        protected override int RowSize => XmcCartesianPairDataFile.RowSize;

        public XmcCartesianPairDataFileCounter(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }

    internal class XmcCartesianPairDataFileReader : HdStaticDataFilesReader<XmcMachineCartesianPairDataEntity>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcCartesianPairDataFileReader));

        /// <summary>
        /// Set only when the constructor's entity is an XmcShaftCenterlineDataEntity and null
        /// otherwise, which switches off the horizontal and vertical gap dimensions below.
        /// </summary>
        private readonly XmcShaftCenterlineDataEntity _shaftCenterlineDataEntity;

        protected override int RowSize => XmcCartesianPairDataFile.RowSize;

        public XmcCartesianPairDataFileReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            XmcMachineCartesianPairDataEntity dataEntity, ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup,
            IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
            FileArchiveStreamMode streamMode,
            params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
        {
            _shaftCenterlineDataEntity = dataEntity as XmcShaftCenterlineDataEntity;
        }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem)
        {
            if (!XmcCartesianPairDataFile.TryParseRow(
                rowBytesWithoutTimestamp,
                out var hasSpeed, out var speedValue, out var waveformDataFlags,
                out var cartesianValue,
                out var severityLevel))
            {
                // A malformed row is logged with its timestamp and file index and yields no item;
                // dataItem is set to null because an out parameter must be assigned.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // Speed is attached only when the row says it is present; otherwise null is passed,
            // whatever speedValue holds.
            dataItem = new XmcCartesianPairDataItem(
                DataEntity, timestamp,
                cartesianValue, waveformDataFlags, hasSpeed ? speedValue : null)
            { SeverityLevel = severityLevel };
            return true;
        }

        protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (XmcCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimestamp, out var x, out var y))
            {
                // Squared distance from the origin, without the square root, which keeps the same
                // order as the distance itself. Example: x = 3, y = 4 gives 25, where the distance
                // would be 5.
                value = x * x + y * y;
                return true;
            }

            value = 0;
            return false;
        }

        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
        {
            if (dimensionIdentifier.Equals(DimensionIdentifier.RotationSpeed))
            {
                // Only a Success result counts; any other ParseBlockValueResult is reported as
                // false.
                return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
            }
            if (dimensionIdentifier.Equals(DimensionIdentifier.X))
            {
                return XmcCartesianPairDataFile.TryParseRowX(rowBytesWithoutTimestamp, out value);
            }
            if (dimensionIdentifier.Equals(DimensionIdentifier.Y))
            {
                return XmcCartesianPairDataFile.TryParseRowY(rowBytesWithoutTimestamp, out value);
            }

            // Gap dimensions need the shaft centerline entity; without it the check fails and the
            // request falls through to the base implementation.
            if (dimensionIdentifier.Equals(DimensionIdentifier.HorizontalGap) && _shaftCenterlineDataEntity != null)
            {
                return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out value, out _);
            }

            if (dimensionIdentifier.Equals(DimensionIdentifier.VerticalGap) && _shaftCenterlineDataEntity != null)
            {
                return TryGetHorizontalVerticalValues(rowBytesWithoutTimestamp, out _, out value);
            }

            return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
        }

        /// <summary>
        /// Parses both coordinates and converts them through the shaft centerline entity, passing
        /// zero for its two trailing arguments. Callers keep one of the two results and discard the
        /// other. It is only reached when _shaftCenterlineDataEntity is not null. When the
        /// coordinates cannot be parsed, both outputs are zero and the result is false.
        /// </summary>
        private bool TryGetHorizontalVerticalValues(byte[] rowBytesWithoutTimetamp, out float horizontal, out float vertical)
        {
            if (XmcCartesianPairDataFile.TryParseRowCartesianValues(rowBytesWithoutTimetamp, out var x, out var y))
            {
                var horizontalVertical = _shaftCenterlineDataEntity.GetCalculatedCartesianValue(x, y, 0f, 0f);
                horizontal = horizontalVertical.X;
                vertical = horizontalVertical.Y;
                return true;
            }

            horizontal = 0;
            vertical = 0;

            return false;
        }
    }
}
