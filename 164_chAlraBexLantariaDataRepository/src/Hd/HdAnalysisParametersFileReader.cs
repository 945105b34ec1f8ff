using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// A reader to read analysis parameters from Hda/Hfa/HOa file
  /// </summary>
  internal abstract class HdAnalysisParametersFileReader : HdFilesReader, IHdAnalysisParametersFileReader
  {
    #region Private Fields
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(34215));
    private const int BASE_READ_SIZE = 40; // defined as 16 byte for the row Id, and 24 byte readout Id

    private readonly Guid? _configurationNodeId;

    private readonly Guid? _definitionId;
    #endregion Private Fields

    #region Constructors


    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
    /// <param name="filesArchive">instance of a file archive that contains at least one file with the given extension</param>
    /// <param name="filesLock">Instance of a shared lock to be obtained during file access.</param>
    /// <param name="fileMapping">file mapping definition</param>
    /// <param name="configurationNodeId">optional id of the configuration node which which the data will be filtered (null for all)</param>
    /// <param name="definitionId">optional id of the definition id which which the data will be filtered (null for all)</param>
    protected HdAnalysisParametersFileReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId)
      : base(filesArchive, filesLock, HdFileHeaderInformationProvider.AnalysisParameterFileHeaderInformation,
          null, true, FileArchiveStreamMode.SafeFinalizerFileStream, fileMapping)
    {
      // A null filter accepts every row for that id.
      _configurationNodeId = configurationNodeId;
      _definitionId = definitionId;
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Tries to read the upcoming row of data from the currently opened file whose reader is positioned as such
    /// </summary>
    /// <param name="analysisParameterItem">the analysis parameter item read (<c>null</c> on failure)</param>
    /// <returns>Success (<c>true</c>) or failure (<c>false</c>)</returns>
    public bool TryRead(out IAnalysisParameterItem analysisParameterItem)
    {
      // Loops until a row passes the filters and parses. Rows that fail are skipped, not reported
      // to the caller.
      while (TryGoToNextDataToRead(out DateTime timeStamp, out int fileIndex))
      {
        long positionBackup; // position to rewind to for reading next item if reading current one is not possible
        // read IDs
        if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid configurationNodeId))
        {
          _logger.Error(StringTable.Get(37169));
          // Counts the 16 bytes of the failed Guid so that PositionInFile still matches the
          // stream.
          PositionInFile += 16;
          if (!TryMoveToNextRow(24))
          {
            break;
          }

          continue;
        }
        // Both ids are 16-byte Guids. Each one is added separately so the count stays right if the
        // second one fails.
        PositionInFile += 16;
        if (!HdHelper.TryDeserializeGuid(CurrentBinaryReader, out Guid definitionId))
        {
          _logger.Error(StringTable.Get(37115));
          PositionInFile += 16;
          if (!TryMoveToNextRow(40))
          {
            break;
          }

          continue;
        }
        PositionInFile += 16;
        // filter by configuration node id / definition id if required
        if ((_configurationNodeId.HasValue && configurationNodeId != _configurationNodeId.Value) ||
            (_definitionId.HasValue && definitionId != _definitionId.Value))
        {
          // Rows for other node or definition ids are skipped without parsing their type-specific
          // part.
          if (!TryMoveToNextRow(40))
          {
            break;
          }

          continue;
        }

        // position of the next row, to rewind to if the current item cannot be read
        positionBackup = PositionInFile + RowSize - 40;
        // 40 bytes of this row are already consumed, so adding RowSize - 40 lands on the next row.
        // For a 56-byte frequency line row, 16 bytes are left to parse.
        if (!TryParse(configurationNodeId, definitionId, timeStamp, fileIndex, out analysisParameterItem))
        {
          // Sets the stream itself, because TryParse may have stopped anywhere inside the row.
          CurrentBinaryReader.BaseStream.Position = positionBackup;
          continue;
        }

        return true;
      }

      // The reader disposes itself once no data is left, so it cannot be used again after TryRead
      // returns false.
      Dispose();
      analysisParameterItem = null;
      return false;
    }
    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Tries to parse the upcoming row from the currently opened file whose reader is positioned as such
    /// </summary>
    /// <param name="configurationNodeId">current configuration node Id</param>
    /// <param name="definitionId">current analysis parameter defition Id (depends on the protocol version of the file)</param>
    /// <param name="timeStamp">the time stamp of the item being parsed</param>
    /// <param name="fileIndex">file index</param>
    /// <param name="analysisParameterItem">on return the analysis parameter item which have been read</param>
    /// <returns>true if successful | false in case of failure</returns>
    protected abstract bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem analysisParameterItem);

    /// <summary>
    /// Tries to parse the header according to the actual file version if header
    /// </summary>
    /// <returns>success (<c>true</c>) or failure (<c>false</c>)</returns>
    protected override bool TryReadFileHeader()
    {
      // The header is only read at the start of a file, so rows are never parsed as a header.
      if (IsBeginningOfFile())
      {
        if (!HdAnalysisParametersFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out AnalysisParametersAccess.FilesAccess.HdAnalysisParametersHeader header))
        {
          _logger.Error(StringTable.Get(40755) + ReaderName + StringTable.Get(40682));
          return false;
        }

        // Skips the 24-byte header so that row offsets count from after it. The header's contents
        // are not used further here.
        PositionInFile += HeaderSizeInBytes;
      }

      return true;
    }

    #endregion Protected Methods
  }
}
