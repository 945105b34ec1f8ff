/*
 * Gives the shared counter reader base the phasor row size and passes every constructor argument
 * to it unchanged; nothing else is overridden.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

internal class HdPhasorDataCounterFilesReader : HdDataCounterFilesReader
{
	/// <summary>
	/// Equals the common row size plus three 4-byte floats, so it must match what the phasor row
	/// writer emits.
	/// </summary>
	protected override int RowSize => GenericPhasorDataFileDefinition.RowSize;

	public HdPhasorDataCounterFilesReader(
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
