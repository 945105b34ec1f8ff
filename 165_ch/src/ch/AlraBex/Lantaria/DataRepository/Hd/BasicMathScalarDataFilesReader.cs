/*
 * Turns raw scalar rows into data items for the base static-data reader. For each row, TryParse
 * calls the row reader and wraps the flags, amplitude and severity in a scalar item for the
 * reader's entity. On failure it logs the timestamp and file index through the base class and
 * yields null. Requests for the prioritization value or the amplitude dimension skip the full
 * parse and read only the float at offset 5.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Data.BasicMath;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591
	
	internal class BasicMathScalarDataFilesReader : HdStaticDataFilesReader<ScalarDataEntity>
	{
		private static readonly Lantaria.Logger _logger = Lantaria.LoggerProvider.GetLogger(StringTable.Get(18749));

		protected override Int32 RowSize
		{
			get
			{
				return BasicMathScalarDataFileRowReader.RowSize;
			}
		}

		public BasicMathScalarDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
			IFilesArchive filesArchive, IFilesLock filesLock,
			IFileHeaderInformation fileHeaderInformation,
			ScalarDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup,
			IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode,
			params IDataFilterConstraint[] filterConstraints): 
			base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{
		}

		protected override Boolean TryParse(DateTime timestamp, Byte[] rowBytesWithoutTimestamp, Int32 fileIndex, out ILantariaDataItem dataItem)
		{
			DataFlags flags;
			float amplitude;
			SeverityLevel severityLevel;

			if (!BasicMathScalarDataFileRowReader.TryParseRow(rowBytesWithoutTimestamp, out flags, out amplitude, out severityLevel))
			{
				this.LogRowParseError(_logger, timestamp, fileIndex);
				// The out parameter must be assigned before returning, and null goes together with
				// the false result.
				dataItem = null;
				return false;
			}

			dataItem = new ScalarDataItem(base.DataEntity, timestamp, amplitude, flags)
			{
				SeverityLevel = severityLevel
			};
			return true;
		}

		protected override Boolean TryParsePrioritizationValue(Byte[] rowBytesWithoutTimestamp, out float value)
		{
			// The prioritization value is the amplitude alone.
			return BasicMathScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
		}

		protected override Boolean TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, Byte[] rowBytesWithoutTimestamp, out float value)
		{
			// Object.Equals lets a null dimension identifier be compared without throwing, and any
			// dimension other than amplitude falls back to the base implementation.
			if (Object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
			{
				return BasicMathScalarDataFileRowReader.TryParseRowAmplitude(rowBytesWithoutTimestamp, out value);
			}
			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}
	}
#pragma warning restore 1591
}
