/*
 * Wraps a main data stream and an optional variable-size data stream in thread-safe binary
 * writers, writes the file header at offset zero on construction, and optionally hands both
 * writers to a FilesFlusher. Disposal runs a fixed sequence: stop the flusher, rewrite the header,
 * close the main writer, truncate and close the main stream, then dispose, truncate and close the
 * variable-size side. Each disposal step is wrapped so that an exception is logged and the later
 * steps still run.
 */
using System;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// This class represents a writable file stream.
/// </summary>
class HdDataFileWriter : IHdDataFileWriter
{
  private static readonly Logger _logger = LoggerProvider.GetLogger ();

  private readonly Stream _fileStream;
  private readonly Stream _variableSizeDataFileStream;
  private readonly IDataEntity _dataEntity;
  /// <summary>
  /// Runs after the standard header fields on every header write to append entity-specific data; it
  /// is called without a null check, so it has to be supplied.
  /// </summary>
  private readonly Action<BinaryWriter, IDataEntity> _headerAdditionalPartWriter;
  private readonly FilesFlusher _filesFlusher;

  #region Properties
  public ThreadSafeBinaryWriter BinaryWriter { get; }
  public ThreadSafeBinaryWriter VariableSizeDataBinaryWriter { get; }
  public IHdFileMapping FileMapping { get; }
  #endregion

  public HdDataFileWriter (Stream fileStream, Stream variableSizeDataFileStream, IHdFileMapping fileMapping, IDataEntity dataEntity, Action<BinaryWriter, IDataEntity> headerAdditionalPartWriter, bool forceFlush)
  {
    if (fileStream == null)
    {
      throw new ArgumentNullException (nameof (fileStream));
    }
    if (fileMapping == null)
    {
      throw new ArgumentNullException (nameof (fileMapping));
    }
    if (dataEntity == null)
    {
      throw new ArgumentNullException (nameof (dataEntity));
    }

    FileMapping = fileMapping;

    _fileStream = fileStream;
    _fileStream.Position = 0;
    // Passing leaveOpen lets Dispose still call SetLength on the stream after the writer has been
    // disposed.
    BinaryWriter = new ThreadSafeBinaryWriter (_fileStream, Encoding.ASCII, leaveOpen: true);

    // The variable-size stream is optional; when it is null, its writer property stays null and
    // Dispose skips those steps.
    if (variableSizeDataFileStream != null)
    {
      _variableSizeDataFileStream = variableSizeDataFileStream;
      _variableSizeDataFileStream.Position = 0;
      VariableSizeDataBinaryWriter = new ThreadSafeBinaryWriter (_variableSizeDataFileStream, Encoding.ASCII, leaveOpen: true);
    }

    _dataEntity = dataEntity;
    _headerAdditionalPartWriter = headerAdditionalPartWriter;

    // The header is written before any data, using the mapping's values as they are at
    // construction.
    WriteHeader ();

    // Without forceFlush no flusher is created, and the null-conditional call in Dispose tolerates
    // that.
    if (forceFlush)
    {
      _filesFlusher = _variableSizeDataFileStream == null
        ? new FilesFlusher (BinaryWriter)
        : new FilesFlusher (BinaryWriter, VariableSizeDataBinaryWriter);
    }
  }

  #region Methods
  public void Dispose ()
  {
    // perform an immediate stop and flush
    _filesFlusher?.Dispose ();

    // try to write header in case that no data was written or some other reasons like data files was open by other process...
    try
    {
      // The header is rewritten with the mapping's current values, overwriting the copy written at
      // construction.
      WriteHeader ();
    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while writing the file header.");
    }

    // close binary writer
    try
    {
      BinaryWriter.Dispose ();
    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while flushing binary writer stream of the file.");
    }

    // Flushing is handled by the Filesflusher, but we do truncate when done writing.
    try
    {
      // Only a position of zero or more truncates; for example, 4096 cuts an 8192-byte stream down
      // to 4096 bytes, while -1 leaves the length unchanged.
      if (FileMapping.InternalEndOfFilePosition > -1)
      {
        _fileStream.SetLength (FileMapping.InternalEndOfFilePosition);
      }
    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while truncating the file.");
    }
    try
    {
      _fileStream.Dispose ();
      _logger.Debug ("File {FileName} has been closed.", FileMapping.FilePath);
    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while closing the data file.");
    }

    try
    {
      VariableSizeDataBinaryWriter?.Dispose ();
    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while flushing the variable size data file.");
    }

    try
    {
      // Flushing is handled by the Filesflusher, but we do truncate when done writing.
      if (_variableSizeDataFileStream != null && FileMapping.InterndralaNixbleFileEndOfFilePosition > -1)
      {
        _variableSizeDataFileStream.SetLength (FileMapping.InterndralaNixbleFileEndOfFilePosition);
      }
    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while truncating the variable size file.");
    }

    try
    {
      _variableSizeDataFileStream?.Dispose ();

      // The closing log entry is written only when a variable-size stream was given.
      if (_variableSizeDataFileStream != null)
      {
        _logger.Debug ("File {FileName} has been closed.", FileMapping.VariableSizeDataFilePath);
      }

    }
    catch (Exception ex)
    {
      _logger.Error (ex, "Error occurred while closing the variable size file.");
    }
  }

  private void WriteHeader ()
  {
    // The header always overwrites the first bytes of the file, and the position is not restored
    // afterwards.
    BinaryWriter.StreamPosition = 0;

    HdDataFileHeaderInformationStandard.WriteHeader (
      BinaryWriter,
      FileMapping.FileTypeIdentifier,
      FileMapping.FileVersion,
      _dataEntity.Id,
      _dataEntity.Revision,
      FileMapping.TimeRangeFrom,
      FileMapping.TimeRangeTo);
    // The additional part follows directly after the standard fields, so it depends on the
    // standard header having just been written.
    _headerAdditionalPartWriter (BinaryWriter, _dataEntity);

    // Flushing pushes the header to the stream at once rather than leaving it to the flusher or to
    // disposal.
    BinaryWriter.Flush ();
  }
  #endregion
}
