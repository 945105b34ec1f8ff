/*
 * Counts rows in orbit data files by building on the shared counter reader, adding only the orbit
 * header check and the orbit row size. When the reader is at the start of a file, it reads the
 * header that carries a data format. A bad header is logged and reported as false. A good header
 * moves PositionInFile past the header bytes, so counting begins at the first row. The row size
 * comes from the orbit row parser's 85-byte constant.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class XmxOrbitDataCounterFilesReader : HdDataCounterFilesReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(7587));

        public XmxOrbitDataCounterFilesReader(
                IEnumerable<IHdFileMapping> fileMappings,
                IFilesArchive filesArchive,
                IFilesLock filesLock,
                IFileHeaderInformation fileHeaderInformation,
                IEnumerable<TimeRange> timeRanges,
                params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        protected override bool TryReadFileHeader()
        {
            if (this.IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(this.CurrentBinaryReader,
                    out var headerInformation))
                {
                    _logger.Error($"{StringTable.Get(7666)}{ReaderName}{StringTable.Get(7597)}");

                    return false;
                }

                // Without this skip, the header bytes would be counted as rows.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }

        /// <summary>
        /// The counter steps through the file in units of this fixed row length.
        /// </summary>
        protected override int RowSize => XmxOrbitDataFileRowParser.RowSize;
    }
}
