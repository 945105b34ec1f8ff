using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
	class Mpc4g2CartesianPairHdFileCounterReader : HdDataCounterFilesReader
	{
		protected override int RowSize => Mpc4g2CartesianPairHdFileDefinition.RowSize;

		public Mpc4g2CartesianPairHdFileCounterReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
			IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}
	}
}
