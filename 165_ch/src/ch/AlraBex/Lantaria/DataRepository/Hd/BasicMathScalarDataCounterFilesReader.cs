/*
 * Counts scalar basic-math rows through the base counter and passes every constructor argument on
 * unchanged. The only thing it adds is the scalar row size of 17 bytes, which it supplies to the
 * base class.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591
	internal class BasicMathScalarDataCounterFilesReader : HdDataCounterFilesReader
	{
		protected override Int32 RowSize
		{
			get
			{
				return BasicMathScalarDataFileRowReader.RowSize;
			}
		}

		public BasicMathScalarDataCounterFilesReader(
			IEnumerable<IHdFileMapping> fileMappings,
			IFilesArchive filesArchive, IFilesLock filesLock,
			IFileHeaderInformation fileHeaderInformation,
			IEnumerable<TimeRange> timeRanges,
			params IDataFilterConstraint[] filterConstraints): base(fileMappings,filesArchive, filesLock,  fileHeaderInformation,  timeRanges,  filterConstraints)
		{

		}
	}
#pragma warning restore 1591
}
