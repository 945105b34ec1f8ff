using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal sealed class XmcCartesianPairDataFileReaderBuilder : HdDataFilesReaderBuilder<XmcMachineCartesianPairDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcCartesianPairDataFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcCartesianPairDataFileCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}

	internal sealed class XmcWaveformDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcWaveformDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcWaveformDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcWaveformDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}

	internal sealed class XmcWaveformPointDataFilesReaderBuilder : HdDataFilesReaderBuilder<WaveformPointDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcWaveformPointDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcWaveformDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}

	internal sealed class XmcSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcSpectrumDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcSpectrumDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcSpectrumDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}

	internal sealed class XmcFullSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcFullSpectrumDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcFullSpectrumDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcWaveformPairDataFileCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}

	internal sealed class XmcOrbitDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmcOrbitDataEntity>
	{
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmcOrbitDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new XmcWaveformPairDataFileCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}
}
