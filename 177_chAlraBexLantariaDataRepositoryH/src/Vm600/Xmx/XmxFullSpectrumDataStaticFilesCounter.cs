/*
 * Counts full-spectrum rows using the full-spectrum row size and replaces the header step. At the
 * start of a file it reads and discards a header in the data-format layout, then advances the
 * position past it. Everywhere else the header step succeeds without reading.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    internal class XmxFullSpectrumDataStaticFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : HdDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
        protected override int RowSize => XmxFullSpectrumDataFile.RowSize;

        protected override bool TryReadFileHeader()
        {
            // Only the start of a file has a header, so later calls return true without reading.
            if (IsBeginningOfFile())
            {
                // Only whether the header reads matters; its contents are discarded.
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
                {
                    // On failure the reader's name is logged and false is returned.
                    _logger.Error("Cannot read file Header from file " + ReaderName + ".", []);
                    return false;
                }
                // Advances by HeaderSizeInBytes so that row reads begin after the header.
                PositionInFile += HeaderSizeInBytes;
            }
            return true;
        }

        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("21cc085c-d03b-4025-93fb-04e67a506ad5");
    }
}
