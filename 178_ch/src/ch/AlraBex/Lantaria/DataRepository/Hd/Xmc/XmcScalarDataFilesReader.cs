/*
 * Decodes fixed-size scalar rows into scalar items, and also reads single fields from them for
 * prioritisation, speed and per-dimension float queries. Each method reads what it needs directly
 * from the row bytes, so no header or other state is kept between calls.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal class XmcScalarDataFilesReader : HdStaticDataFilesReader<IXmcScalarDataEntity>
	{
		/// <inheritdoc />
		protected override int RowSize => XmcScalarDataFile.RowSize;

		public XmcScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IXmcScalarDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{
		}

		/// <inheritdoc />
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
		{
			// A row that cannot be decoded returns false with no item, and nothing is logged here.
			if (!XmcScalarDataFile.TryParseRow(rowBytesWithoutTimestamp, out bool continuousFlag, out float minValue, out XmcDataFlags flags, out float maxValue, out SeverityLevel severityLevel))
			{
				dataItem = null;
				return false;
			}

			// maxValue becomes the item's value; minValue is attached only when continuousFlag is
			// set, otherwise null.
			dataItem = new XmcScalarDataItem(DataEntity, timestamp, maxValue, flags, continuousFlag ? (float?)minValue : null)
			{
				SeverityLevel = severityLevel
			};
			return true;
		}

		/// <inheritdoc />
		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
		{
			// The row's amplitude serves as its prioritisation value.
			return XmcScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out amplitude);
		}

		/// <inheritdoc />
		protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			// Returns the parser's full result so callers can tell accuracy levels apart;
			// TryGetFloatValue accepts only HighAccuracy.
			return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
		}

		/// <inheritdoc />
		protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
		{
			// Amplitude and RotationSpeed are answered from this row's own fields; any other
			// dimension falls through to the base class.
			if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
			{
				return XmcScalarDataFile.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
			}

			if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
			{
				// Any result other than HighAccuracy makes this return false, even when a speed
				// value was written to value.
				return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.HighAccuracy;
			}

			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}
	}
}
