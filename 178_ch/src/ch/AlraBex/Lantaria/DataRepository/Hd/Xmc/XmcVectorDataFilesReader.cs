using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal class XmcVectorDataFilesReader : HdStaticDataFilesReader<XmcMachineVectorDataEntity>
	{
		private static readonly int AmplitudeOffset = XmcStaticDataFile.RowSize - 8;

		public XmcVectorDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmcMachineVectorDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{
		}

		protected override int RowSize => XmcVectorDataFileRowWriter.RowSize;

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			if (!XmcStaticDataFile.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var speed, out var flags, out var severityLevel, out var offset)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset, out var amplitude)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, offset + 4, out var phase))
			{
				dataItem = null;
				return false;
			}
			dataItem = new XmcVectorDataItem(DataEntity, timestamp, new LantariaPolarValue(amplitude, phase), flags, hasSpeed ? speed : null) { SeverityLevel = severityLevel };
			return true;
		}

		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float amplitude)
		{
			return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, AmplitudeOffset, out amplitude);
		}

		protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
		}

		protected override bool TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
			{
				return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, AmplitudeOffset, out value);
			}
			if (Equals(dimensionIdentifier, DimensionIdentifier.Phase))
			{
				return HdHelper.TryParseFloat(rowBytesWithoutTimestamp, AmplitudeOffset + 4, out value);
			}
			if (Equals(dimensionIdentifier, DimensionIdentifier.RotationSpeed))
			{
				return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out value) == ParseBlockValueResult.Success;
			}
			return base.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
		}
	}

	internal class XmcVectorDataFilesCounter : HdDataCounterFilesReader
	{
		protected override int RowSize => XmcVectorDataFileRowWriter.RowSize;

		public XmcVectorDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}
	}

	internal sealed class XmcVectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcMachineVectorDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcVectorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcVectorDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}
}
