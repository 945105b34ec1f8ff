/*
 * Supplies the Hydro waveform entity with its file reader and counter. A reader builder base class
 * calls these delegates, forwarding every argument, including headerOnly, to the reader and
 * counter it creates.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
	internal sealed class HdHydroWaveformReaderBuilder : HdDataFilesReaderBuilder<HydroWaveformDataEntity>
	{
		#region Overridden

		/// <summary>
		/// The header-only flag reaches the reader here, so it can stop after reading file headers.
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
			filterConstraints) => new HydroWaveformDataFileReader(
				fileMappings,
				filesArchive,
				filesLock,
				fileHeaderInformation,
				entity,
				entityCache,
				timeRanges,
				headerOnly,
				streamMode,
				filterConstraints);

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
