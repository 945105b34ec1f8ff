/*
 * Counts stored scalar rows without decoding them. The HdDataCounterFilesReader base does the work
 * over the given files, time ranges and filters, and this subclass only supplies the scalar row
 * size.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal class XmxScalarDataCounterFilesReader : HdDataCounterFilesReader
	{
		/// <summary>
		/// The same row size that XmxScalarDataFilesReader uses, taken from XmxScalarDataFile.
		/// </summary>
		protected override int RowSize => XmxScalarDataFile.RowSize;

        public XmxScalarDataCounterFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive           filesArchive,
            IFilesLock              filesLock, 
            IFileHeaderInformation  fileHeaderInformation, 
            IEnumerable<TimeRange>  timeRanges, 
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
