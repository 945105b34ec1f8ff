/*
 * Counts MPC4G2 spectrum rows using the spectrum row size. Before counting, it skips the header
 * that spectrum files carry, which includes a data format. All counting logic lives in
 * HdDataCounterFilesReader; this class only provides the row size and the header read step.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal class Mpc4g2SpectrumDataCounterFilesReader : HdDataCounterFilesReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType!);

    /// <summary>
    /// The spectrum row size tells the base counter how many bytes each row takes.
    /// </summary>
    protected override int RowSize => Mpc4g2SpectrumDataFileRowReader.RowSize;


    public Mpc4g2SpectrumDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings,
                                                IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
                                                IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
                                                params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints)
    : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    /// <summary>
    /// Returns false only when the header at the start of a file cannot be read. Anywhere else it
    /// returns true without reading.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        if (IsBeginningOfFile())
        {
            // The header is read only to move past it; its content is discarded.
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
            {
                _logger.Error(@"The file header cannot be read by " + ReaderName + @".");
                return false;
            }

            // Moves the tracked position past the header so that the counted rows start after it.
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }
}
