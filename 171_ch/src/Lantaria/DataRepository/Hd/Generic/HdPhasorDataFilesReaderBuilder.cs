/*
 * Supplies the shared reader builder with two phasor factories: one builds a full phasor data
 * reader, the other a row counter reader.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;


using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;

internal class HdPhasorDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericPhasorDataEntity>
{
	#region Properties And Indexers

	#region Properties Overrides

	/// <summary>
	/// Both factories are created once per builder and only forward their arguments. Their order
	/// must match the reader and counter constructors.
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
		filterConstraints) => new HdPhasorDataFilesReader(
		fileMappings,
		filesArchive,
		filesLock,
		fileHeaderInformation,
		entity,
		entityCache,
		timeRanges,
		streamMode,
		filterConstraints);

	protected override DataFileCounterConstructor CounterConstructor { get; } = (
		fileMappings,
		filesArchive,
		filesLock,
		fileHeaderInformation,
		timeRanges,
		filterConstraints) => new HdPhasorDataCounterFilesReader(
		fileMappings,
		filesArchive,
		filesLock,
		fileHeaderInformation,
		timeRanges,
		filterConstraints);
	#endregion

	#endregion

}
