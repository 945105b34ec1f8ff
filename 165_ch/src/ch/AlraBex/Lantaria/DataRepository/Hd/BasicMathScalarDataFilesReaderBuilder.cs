/*
 * Supplies the two factory delegates that the base builder uses to create scalar readers and
 * scalar counters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591

	internal class BasicMathScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<ScalarDataEntity>
	{
		/// <summary>
		/// The headerOnly argument is accepted but not passed on, because the scalar reader's
		/// constructor has no such parameter; the other arguments keep their order.
		/// </summary>
		protected override DataFileReaderConstructor ReaderConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) => new BasicMathScalarDataFilesReader(
				fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints
			);

		/// <summary>
		/// Counters take no entity, cache or stream mode, only the mappings, archive, lock, header
		/// information, time ranges and filters.
		/// </summary>
		protected override DataFileCounterConstructor CounterConstructor { get; } =
			(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) => new BasicMathScalarDataCounterFilesReader(
				fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints
			);
	}
#pragma warning restore 1591
}
