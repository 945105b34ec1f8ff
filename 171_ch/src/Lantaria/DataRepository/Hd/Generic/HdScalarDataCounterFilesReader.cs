/*
 * Gives the shared counter reader base the scalar row size and passes every constructor argument
 * to it unchanged; nothing else is overridden.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

internal class HdScalarDataCounterFilesReader : HdDataCounterFilesReader
{
	/// <summary>
	/// Equals the common row size plus one 4-byte float, so it must match what the scalar row
	/// writer emits.
	/// </summary>
	protected override int RowSize => GenericScalarDataFileDefinition.RowSize;

	public HdScalarDataCounterFilesReader(
		IEnumerable<IHdFileMapping> fileMappings,
		IFilesArchive filesArchive,
		IFilesLock filesLock,
		IFileHeaderInformation fileHeaderInformation,
		IEnumerable<Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
		params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
	{
	}
}
