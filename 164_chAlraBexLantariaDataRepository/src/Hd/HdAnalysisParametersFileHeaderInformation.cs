using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.AnalysisParametersAccess.FilesAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Provides access to the file header of an analysis parameters file.
  /// </summary>
  public class HdAnalysisParametersFileHeaderInformation : HdFileHeaderInformation
  {
    #region Private Fields

    /// <summary>
    /// Parsed once when the type is initialized. If this string is not a Guid, the type fails to
    /// load.
    /// </summary>
    private static readonly Guid m_typeIdentifier = new Guid(StringTable.Get(38347));
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(38382));
    #endregion Private Fields

    #region Public Fields
    /// <summary>
    /// 24 bytes: a 16-byte type Guid followed by an 8-byte version. Rows start right after it.
    /// </summary>
    public const int HEADER_SIZE = 24;
    #endregion Public Fields

    #region Implementation of HdFileHeaderInformation
    /// <summary>
    /// Gets the content identifier of the analysis parameters file.
    /// </summary>
    public override Guid HeaderTypeIdentifier
    {
      get
      {
        return m_typeIdentifier;
      }
    }
    /// <summary>
    /// Gets the size of the analysis parameters file header.
    /// </summary>
    public override int HeaderSize
    {
      get
      {
        return HEADER_SIZE;
      }
    }
    #endregion Implementation of HdFileHeaderInformation

    #region Public Methods

    /// <summary>
    /// Writes the file header at the current stream position using the specified binary writer.
    /// </summary>
    /// <param name="binaryWriter">Binary writer whose internal stream is positioned at the beginning of a valid .hda file.</param>
    /// <param name="fileTypeIdentifier">The header file type identifier to use.</param>
    /// <param name="fileVersion">The header file version to use.</param>
    public static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion)
    {
      //position 0 to 15
      HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);

      //position 16 to 23
      HdHelper.SerializeVersion(binaryWriter, fileVersion);

      _logger.Debug(StringTable.Get(37309), fileTypeIdentifier, fileVersion);
    }

    /// <summary>
    /// Tries to read the header of an analysis parameters file at the current position in the reader's stream.
    /// </summary>
    /// <param name="binaryReader">Binary reader whose internal stream is positioned at the beginning of a valid analysis parameters file.</param>
    /// <param name="header">Read file header or <c>null</c> if the read operation failed.</param>
    /// <returns>
    /// <c>true</c> if the header has been <b>successfully</b> read; otherwise <c>false</c>.
    /// </returns>
    public static bool TryReadHeader(BinaryReader binaryReader, out HdAnalysisParametersHeader header)
    {
      // header stays null on every failure path.
      header = null;

      // Reads in the order WriteHeader writes: the Guid first, then the version.
      if (!HdHelper.TryDeserializeGuid(binaryReader, out Guid fileTypeIdentifier))
      {
        _logger.Error(StringTable.Get(38587));
        return false;
      }

      if (!HdHelper.TryDeserializeVersion(binaryReader, out Version fileVersion))
      {
        _logger.Error(StringTable.Get(38507));
        return false;
      }

      _logger.Debug(StringTable.Get(38408), fileTypeIdentifier, fileVersion);
      // The identifier and version are returned exactly as read from the file.
      header = new HdAnalysisParametersHeader(fileTypeIdentifier, fileVersion);
      return true;
    }
    #endregion Public Methods
  }
}
