/*
 * Pairs waveform point entities with their Hydro-specific file readers and counters. A reader
 * builder base class uses the two delegates below to create a point reader for reading requests
 * and a counter for counting requests. Both delegates pass the same files, lock, header
 * information, time ranges and filter constraints through to the object they build.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;


#pragma warning disable 618

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal sealed class HdHydroWaveformPointReaderBuilder : HdDataFilesReaderBuilder<WaveformPointDataEntity>
	{
		#region Overridden

		/// <summary>
		/// Builds the point reader; the entity cache and stream mode are forwarded with the file
		/// access arguments.
		/// </summary>
		protected override DataFileReaderConstructor ReaderConstructor { get; } = (
			fileMappings,
			filesArchive,
			filesLock,
			fileHeaderInformation,
			entity,
			entityCache,
			timeRanges,
			headerOnly,
			streamMode,
			filterConstraints) => new HydroWaveformPointDataFilesReader(
				fileMappings,
				filesArchive,
				filesLock,
				fileHeaderInformation,
				entity,
				entityCache,
				timeRanges,
				streamMode,
				filterConstraints);

		/// <summary>
		/// Builds a counter over the same mappings, time ranges and filters as the reader.
		/// </summary>
		protected override DataFileCounterConstructor CounterConstructor { get; } = (
			fileMappings,
			filesArchive,
			filesLock,
			fileHeaderInformation,
			timeRanges,
			filterConstraints) => new HydroWaveformDataCounterFilesReader(
				fileMappings,
				filesArchive,
				filesLock,
				fileHeaderInformation,
				timeRanges,
				filterConstraints);

		#endregion
	}
}
