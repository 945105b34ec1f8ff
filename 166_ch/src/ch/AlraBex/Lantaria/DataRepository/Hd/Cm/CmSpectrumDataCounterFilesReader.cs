/*
 * Reads spectrum data files for counting, using the spectrum row size to step over rows. Each time
 * a file is entered at its start, the header with data-format information is read and checked. The
 * reader then moves its position past the header so the base class counts only rows.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal class CmSpectrumDataCounterFilesReader : HdDataCounterFilesReader
  {
    #region Constructors

    public CmSpectrumDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
      IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
      : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    #endregion


    #region Overrides

    protected override int RowSize => CmSpectrumDataFileHelper.RowSize;

		protected override bool TryReadFileHeader()
		{
			// The header is only checked when the reader sits at the start of a file; later calls
			// pass through.
			if (IsBeginningOfFile())
			{
				// Checks the header of the file
				if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out var header))
				{
					_logger.Error(
						$"{nameof(TryReadFileHeader)} Error while reading {ReaderName} header file, the name or version of the file can ne be recognized");
					return false;
				}

				// Moving past the header keeps the position in step with the bytes the binary
				// reader has used up.
				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		#endregion


		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(DrCmStrings.DATA_ORIGIN_NAME);

    #endregion
  }
}
