/*
 * Gives the base builder two factories. One creates XmxVectorDataFilesReader for reading items,
 * and the other creates XmxVectorFilesDeltaCounter for counting rows. Both share the row size from
 * XmxVectorDataFile.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


/// <summary>
/// This class implements the logic to build an xmx Vector data reader with delta time range count.
/// </summary>
internal class XmxVectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<XmxVectorDomainDataEntity>
{
	#region "Fields and properties - Non-Public"

	/// <summary>
	/// The headerOnly argument is not passed on, since the reader's constructor has no such
	/// parameter.
	/// </summary>
	protected override DataFileReaderConstructor ReaderConstructor { get; } =
	(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
		new XmxVectorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

	/// <summary>
	/// The counter gets no entity or cache, only the files, header information, time ranges and
	/// filters.
	/// </summary>
	protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
		new XmxVectorFilesDeltaCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
	#endregion
}
