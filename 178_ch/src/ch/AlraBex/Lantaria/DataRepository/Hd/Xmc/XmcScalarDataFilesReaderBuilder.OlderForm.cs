/*
 * Supplies the two factories through which the base builder creates scalar file readers and scalar
 * counters for an IXmcScalarDataEntity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	/// <summary>
	/// Builds the correct <see cref="HdDataFilesReader"/> for the given <see cref="IXmcScalarDataEntity"/>.
	/// </summary>
	internal class XmcScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<IXmcScalarDataEntity>
	{
		/// <inheritdoc />
		protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
		{
			// headerOnly is accepted to match the delegate but dropped, because the scalar
			// reader's constructor has no such parameter.
			return new XmcScalarDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
		};

		/// <inheritdoc />
		protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
		{
			// The counter receives no entity, cache group or stream mode; it works only from
			// mappings, archive, lock, header information, time ranges and filters.
			return new XmcScalarDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
		};
	}
}
