/*
 * Supplies the constructors the generic builder uses to create the waveform point reader and the
 * Xmx data counter for waveform point entities.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal sealed class XmxWaveformPointDataFilesDataReaderBuilder : HdDataFilesReaderBuilder<WaveformPointDataEntity>
	{
		/// <summary>
		/// The headerOnly argument is dropped because the point reader takes no such parameter and
		/// always reads samples.
		/// </summary>
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new XmxWaveformPointDataFilesDataReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

		/// <summary>
		/// Counting uses the same Xmx data counter as the waveform reader builder, with identical
		/// arguments.
		/// </summary>
		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new HdXmxDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	}
}
