/*
 * Counts spectrum rows like the other counter readers, but expects each spectrum data file to
 * begin with a header that carries a data format. Its header hook checks that header only at the
 * start of a file and moves the tracked position past it, so that counting begins at the first
 * row.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal class XmxSpectrumDataCounterFilesReader : HdDataCounterFilesReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxSpectrumDataCounterFilesReader));

		protected override int RowSize => XmxSpectrumDataFile.RowSize;

        public XmxSpectrumDataCounterFilesReader(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive           filesArchive,
            IFilesLock              filesLock, 
            IFileHeaderInformation  fileHeaderInformation, 
            IEnumerable<TimeRange>  timeRanges, 
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                // The parsed header is discarded; only whether it reads correctly matters here.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out var _))
                {
                    _logger.Error("Invalid header file format for " + ReaderName + ". The data file must start with header file");
                    return false;
                }
                // Without this step, PositionInFile would still point at the header after the
                // header has been read.
                PositionInFile += HeaderSizeInBytes;
            }

            // Away from the beginning of a file there is no header to check, so the method reports
            // success.
            return true;
        }
    }
}
