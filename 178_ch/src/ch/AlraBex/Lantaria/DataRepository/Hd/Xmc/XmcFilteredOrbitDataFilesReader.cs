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
	internal class XmcFilteredOrbitDataFilesReader : HdDynamicDataFilesReader<XmcFilteredOrbitDataEntity>
	{
		public XmcFilteredOrbitDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmcFilteredOrbitDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		protected override int RowSize => XmcFilteredOrbitDataFileRowWriter.RowSize;

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			dataItem = null;
			if (!HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 0, out var hasSpeed)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 1, out var speed)
				|| !HdHelper.TryParseEnumFromUInt(rowBytesWithoutTimestamp, 5, out XmcDataFlags flags)
				|| !HdHelper.TryParseBoolean(rowBytesWithoutTimestamp, 9, out var hasMeasurement)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 10, out var xAmplitude)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 14, out var xPhase)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 18, out var yAmplitude)
				|| !HdHelper.TryParseFloat(rowBytesWithoutTimestamp, 22, out var yPhase))
			{
				return false;
			}
			dataItem = new XmcFilteredOrbitDataItem(DataEntity, timestamp, hasMeasurement, xAmplitude, xPhase, yAmplitude, yPhase, hasSpeed ? speed : null, flags);
			return true;
		}

		protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
		{
			return XmcStaticDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
		}
	}

	internal class XmcFilteredOrbitDataFilesCounter : HdDataCounterFilesReader
	{
		protected override int RowSize => XmcFilteredOrbitDataFileRowWriter.RowSize;

		public XmcFilteredOrbitDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}
	}

	internal sealed class XmcFilteredOrbitDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcFilteredOrbitDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcFilteredOrbitDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcFilteredOrbitDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}
}
