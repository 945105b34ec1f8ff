/*
 * Counts waveform rows across files without turning them into items. It uses the waveform row
 * size, and at the start of each file it reads the waveform header only to confirm it can be read
 * and to move past it.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal class XmcWaveformDataFilesCounter : HdDataCounterFilesReader
	{
		/// <inheritdoc />
		protected override int RowSize => XmcWaveformDataFile.RowSize;

		public XmcWaveformDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		{
		}

		/// <inheritdoc />
		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				// The parsed header is discarded; a failure is logged and returns false, which
				// ends loading.
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader? header))
				{
					_logger.Error("Cannot read file header to access data for reader " + ReaderName + ", can not continue loading data.");
					return false;
				}

				// Skipping the header size makes the first row read begin at the first record.
				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformDataFilesCounter));
	}
}
