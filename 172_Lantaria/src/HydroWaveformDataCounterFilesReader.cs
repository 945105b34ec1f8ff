/*
 * Counts rows in hydro waveform data files. It differs from the base counter only in its row size
 * and in how it skips the leading header of each file.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroWaveformDataCounterFilesReader : HdDataCounterFilesReader
{
	private static readonly Logger m_logger = LoggerProvider.GetLogger(global::StringTable.Get(33652));

	protected override int RowSize => HydroWaveformDataFile.RowSize;

	public HydroWaveformDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
	{
	}

	protected override bool TryReadFileHeader()
	{
		// The header is read only at the start of a file, and its parsed content is discarded. On
		// success the position moves past HeaderSizeInBytes, so counting starts at the first row.
		if (IsBeginningOfFile())
		{
			if (!HdWaveformDataFileHeaderInformation.TryReadHeader(base.CurrentBinaryReader, out WaveformDataHeader _))
			{
				// A header that cannot be read is logged together with the reader name, and the
				// method returns false.
				m_logger.Error(global::StringTable.Get(33719) + ReaderName + global::StringTable.Get(33650));
				return false;
			}
			PositionInFile += HeaderSizeInBytes;
		}
		return true;
	}
}
