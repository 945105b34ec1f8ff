/*
 * Supplies the constructors the generic builder uses for Xmx waveform entities: the reader
 * receives every argument unchanged, including headerOnly, and counting is done by the Xmx data
 * counter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal sealed class XmxWaveformDataFilesDataReaderBuilder : HdDataFilesReaderBuilder<XmxWaveformDataEntity>
	{
		/// <summary>
		/// Passing headerOnly through lets callers read only row metadata without loading samples
		/// from the variable-size file.
		/// </summary>
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmxWaveformDataFilesDataReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new HdXmxDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}
}
