using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  /// <summary>
  /// Imports data CSV rows into binary data files, keeping one open writer per data entity across
  /// calls and rolling to a new file once either stream passes 20 MB.
  /// </summary>
  public class DataCsvTransferablePackageImporter: ICsvTransferablePackageImporter, IDisposable
  {
    /// <summary>
    /// 1024 * 1024 * 20 = 20,971,520 bytes; checked before each row, so a file can end up one row
    /// over this size.
    /// </summary>
    private const Int64 MAX_FILE_SIZE_IN_BYTES = 1024 * 1024 * 20; // 20 MB
    private static readonly Logger _logger = LoggerProvider.GetLogger("DataCsvTransferablePackage");

    private readonly IHdDataWriter _dataWriter;
    private readonly DataEntityCache _dataEntityCache;
    private readonly IHdDataFileOptions _dataFileOptions;

    private DataRepositoryContentIdentifier _lastTransferablePackageIdentifier;
    private readonly Dictionary<ILantariaDataEntityIdentifier, DataFileAndFilesSize> _currentDataFileAndFilesSizeByDataIdentifier;

    public List<LantariaConfiguration> CurrentConfigurations { get; set; }

    public DataCsvTransferablePackageImporter(IHdDataRepository dataRepository, IHdDataFileOptions dataFileOptions)
    {
      if (dataRepository is null)
      {
        throw new ArgumentNullException(nameof(dataRepository));
      }

      _dataFileOptions = dataFileOptions ?? throw new ArgumentNullException(nameof(dataFileOptions));
      _dataWriter = dataRepository.DataAccess.GetWriter(dataFileOptions);
      _dataEntityCache = new DataEntityCache(() => CurrentConfigurations?.SingleOrDefault(c => c.Status == ConfigurationStatus.Active), revision => CurrentConfigurations?.FirstOrDefault(c => c.Revision == revision));
      _currentDataFileAndFilesSizeByDataIdentifier = new Dictionary<ILantariaDataEntityIdentifier, DataFileAndFilesSize>();
    }

    public bool TryImport(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
    {
      if (contentIdentifier is null)
      {
        throw new ArgumentNullException(nameof(contentIdentifier));
      }

      if (inputStream is null)
      {
        throw new ArgumentNullException(nameof(inputStream));
      }

      // A different package type invalidates every open writer; the entries stay in the dictionary
      // with a null Writer so the next row for that entity creates a new file.
      if (!object.Equals(_lastTransferablePackageIdentifier, contentIdentifier))
      {
        _currentDataFileAndFilesSizeByDataIdentifier.ForEach(p =>
        {
          p.Value.Writer?.Dispose();
          p.Value.Writer = null;
        });
        _lastTransferablePackageIdentifier = contentIdentifier;
      }

      // Empty streams and unregistered content identifiers both return false without reading
      // anything.
      if (inputStream.Length > 0 &&
          DataCsvTransferablePackageImporterFactory.TryCreateRowParser(contentIdentifier,
            out var rowParser))
      {
        using (TextReader tr = new StreamReader(inputStream))
        {
          while (tr.ReadLine() is string currentRow)
          {
            var splitRow = RowParserHelper.SplitLine(currentRow);

            rowParser.ParseEntityInformation(splitRow, out var itemId, out var itemRevision);

            // Descending by revision followed by First picks the configuration with the highest
            // revision; throws if CurrentConfigurations is empty or unset.
            var configurationNodeId = IntegerToGuidHelper.Concat(CurrentConfigurations.OrderByDescending(c => c.Revision).First().Id, itemId);
            var dataEntity = _dataEntityCache.GetEntity(configurationNodeId, itemRevision);

            // A new file is needed when the entity has no entry, its writer was released, or
            // either stream has passed the size limit.
            if (!_currentDataFileAndFilesSizeByDataIdentifier.TryGetValue(dataEntity.Identifier,
                  out var ppp) ||
                ppp?.Writer == null ||
                ppp.FileSize > MAX_FILE_SIZE_IN_BYTES ||
                ppp.VariableFileSize > MAX_FILE_SIZE_IN_BYTES)
            {
              var previousDataFile = ppp?.Writer;
              if (previousDataFile != null)
              {
                // The writer reference is cleared before disposing, so an exception from Dispose
                // does not leave a disposed writer in use.
                ppp.Writer = null;
                previousDataFile.Dispose();
              }
              // A new file starts with zero sizes and DateTime.MinValue, so the first row is never
              // rejected as out of order.
              ppp = new DataFileAndFilesSize(_dataWriter.CreateDataFile(dataEntity, rowParser.HasVariableSizeData,
                (bw, entity) => rowParser.WriteHeaderAdditionalPart(bw, _dataFileOptions.Clone(), entity)), 0, 0, DateTime.MinValue);
              _currentDataFileAndFilesSizeByDataIdentifier[dataEntity.Identifier] = ppp;
            }

            try
            {
              var err = rowParser.Serialize(dataEntity, splitRow,
                ppp.Writer.BinaryWriter, ppp.Writer.VariableSizeDataBinaryWriter,
                ppp.VariableFileSize, _dataFileOptions.Clone(), ppp.LastTimestamp,
                out var timeStamp, out int sizeOfWrittenData,
                out int sizeOfVariableDataWritten);

              // Out-of-order rows are skipped without updating sizes, mapping or LastTimestamp, so
              // later rows are still compared with the last accepted timestamp.
              if (err == SerializeResult.ItemTimestampNotInOrder)
              {
                _logger.Warning($"Data item {dataEntity} contains records with timestamps not in ascending order and such records will not be imported");
                continue;
              }

              _dataWriter.SetMappingInformation(ppp.Writer, timeStamp);

              // Sizes grow only after a successful serialize; a row that throws is logged and
              // leaves the counters unchanged.
              ppp.FileSize += sizeOfWrittenData;

              if (rowParser.HasVariableSizeData)
              {
                ppp.VariableFileSize += sizeOfVariableDataWritten;
              }

              // Becomes the lower bound that the next row for this entity must not go below.
              ppp.LastTimestamp = timeStamp;
            }
            catch (Exception ex)
            {
              _logger.Error(ex, "Failed to import data table row");
            }
          }
        }

        return true;
      }

      return false;
    }

    #region Constructors

    #endregion Constructors

    #region Public Properties
    #endregion

    #region Public Methods

    /// <summary>
    /// Disposes every open file writer before the shared data writer that created them.
    /// </summary>
    public void Dispose()
    {
      _currentDataFileAndFilesSizeByDataIdentifier.Values.ForEach(p => p.Writer?.Dispose());
      _currentDataFileAndFilesSizeByDataIdentifier.Clear();
      _dataWriter.Dispose();
    }

    #endregion

    #region Protected Methods

    #endregion

    #region Events Handlers

    #endregion

    #region Private Properties

    #endregion

    #region Private Methods
    #endregion

    #region Nested Types

    /// <summary>
    /// Per-entity state: the open writer, bytes written to each stream, and the last accepted
    /// timestamp.
    /// </summary>
    private class DataFileAndFilesSize
    {
      #region Public Properties
      public IHdDataFileWriter Writer { get; set; }
      public Int64 FileSize { get; set; }
      public Int64 VariableFileSize { get; set; }
      public DateTime LastTimestamp { get; set; }
      #endregion

      #region Constructors
      public DataFileAndFilesSize(IHdDataFileWriter writer, Int64 fileSize, Int64 variableFileSize, DateTime lastTimestamp)
      {
        Writer = writer;
        FileSize = fileSize;
        VariableFileSize = variableFileSize;
        LastTimestamp = lastTimestamp;
      }

      #endregion
    }

    #endregion
  }
}
