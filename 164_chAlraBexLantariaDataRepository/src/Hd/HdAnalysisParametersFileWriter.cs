using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Analysis parameters file writer
  /// </summary>
  public class HdAnalysisParametersFileWriter : IDisposable
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(36943));

    private readonly Stream m_fileStream;

    private readonly Stream m_variableSizeDataFileStream;
    /// <summary>
    /// Gets the file mapping definition
    /// </summary>
    public IHdFileMapping FileMapping { get; }

    /// <summary>
    /// Gets the binary writer for the fixed size data file
    /// </summary>
    public ThreadSafeBinaryWriter BinaryWriter { get; }

    /// <summary>
    /// Gets the binary writer for the variable size data file
    /// </summary>
    public ThreadSafeBinaryWriter VariableSizeDataBinaryWriter { get; }

    /// <summary>
    /// Initializes a new instance of this class
    /// </summary>
    /// <param name="fileStream">binary stream</param>
    /// <param name="variableSizeDataFileStream">variable size data binary stream</param>
    /// <param name="fileMapping">file mapping definition</param>
    public HdAnalysisParametersFileWriter(Stream fileStream, Stream variableSizeDataFileStream, IHdFileMapping fileMapping)
    {
      if (fileStream == null)
      {
        throw new ArgumentNullException(StringTable.Get(37102));
      }
      if (fileMapping == null)
      {
        throw new ArgumentNullException(StringTable.Get(37016));
      }

      FileMapping = fileMapping;
      m_fileStream = fileStream;
      // Writing starts at offset 0, so existing content is overwritten, not appended.
      m_fileStream.Position = 0L;
      BinaryWriter = new ThreadSafeBinaryWriter(m_fileStream);
      m_variableSizeDataFileStream = variableSizeDataFileStream;
      m_variableSizeDataFileStream.Position = 0L;
      VariableSizeDataBinaryWriter = new ThreadSafeBinaryWriter(m_variableSizeDataFileStream);
      // The header comes first. SetLength(24) then cuts off any bytes left after it, and the side
      // stream is emptied completely.
      WriteHeader();
      m_fileStream.SetLength(HdAnalysisParametersFileHeaderInformation.HEADER_SIZE);
      m_variableSizeDataFileStream.SetLength(0L);
    }

    /// <summary>
    /// Writes the file header and releases the resources
    /// </summary>
    public void Dispose()
    {
      try
      {
        // Rewrites the header at offset 0 before closing. A failure is logged, not thrown, so the
        // streams below still get disposed.
        WriteHeader();
      }
      catch (Exception ex)
      {
        _logger.Error(ex, StringTable.Get(37012));
      }

      // Each writer is disposed before its stream.
      BinaryWriter.Dispose();
      m_fileStream.Dispose();
      VariableSizeDataBinaryWriter.Dispose();
      m_variableSizeDataFileStream.Dispose();
    }

    /// <summary>
    /// Writes the file header
    /// </summary>
    void WriteHeader()
    {
      // The header always sits at offset 0, whatever position the rows were written to.
      BinaryWriter.StreamPosition = 0L;
      HdAnalysisParametersFileHeaderInformation.WriteHeader(BinaryWriter, FileMapping.FileTypeIdentifier, FileMapping.FileVersion);
      // Flushed so the header bytes are in the stream before it is truncated or closed.
      BinaryWriter.Flush();
    }
  }
}
