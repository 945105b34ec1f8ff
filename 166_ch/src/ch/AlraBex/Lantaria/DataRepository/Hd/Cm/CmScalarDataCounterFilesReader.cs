using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
	internal class CmScalarDataCounterFilesReader : HdDataCounterFilesReader
	{
		public CmScalarDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
			IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}

		protected override int RowSize => CmScalarDataFileHelper.RowSize;
	}
}
