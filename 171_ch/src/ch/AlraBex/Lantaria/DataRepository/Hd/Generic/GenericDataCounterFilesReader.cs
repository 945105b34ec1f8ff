/*
 * Reads data counter files that use the generic waveform row layout. Rows are 69 bytes, taken from
 * GenericWaveformDataFile. At the start of each file, the waveform file header is checked and then
 * skipped, so row reading in the base reader begins after it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	internal class GenericDataCounterFilesReader : HdDataCounterFilesReader
	{
		protected override int RowSize
		{
			get { return GenericWaveformDataFile.RowSize; }
		}

		public GenericDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
            IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : 
            base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}

        /// <summary>
        /// The header is parsed only when the reader sits at the start of a file, and the parsed
        /// header is then discarded. Parsing only proves the header is readable before
        /// HeaderSizeInBytes is skipped. At any other position the method returns true without
        /// reading anything.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader fileHeader))
                {
                    _logger.Error("Couldn't read the header of a " + ReaderName + " file.");
                    return false;
                }

                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericDataCounterFilesReader));
	}
}
