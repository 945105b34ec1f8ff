/*
 * Streams CSV event rows into binary events files, keeping one open file per event type and
 * revision. For each row, the parser chosen through the factory reads the entity fields, and the
 * file for that row is opened or rolled over. The parser then serializes the row, and the
 * repository records its mapping. Writers and size totals persist across TryImport calls until
 * Dispose closes them.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  public class EventsCsvTransferablePackageImporter: ICsvTransferablePackageImporter, IDisposable
  {
    private const Int64 MAX_FILE_SIZE_IN_BYTES = 1024 * 1024 * 20; // 20 MB

    private static readonly Logger _logger = LoggerProvider.GetLogger(PackageManager.HD_LOGGER_NAME);
    private readonly IHdEventsWriter m_dataWriter;

    private DataRepositoryContentIdentifier m_lastTransferablePackageIdentifier;
    private String m_currentKey;
    private readonly Dictionary<String, HdEventsFileWriter> m_writers;
    private IEventsCsvTransferablePackageRowParser m_rowParser;
    /// <summary>
    /// Per key, Item1 totals the fixed-size row bytes and Item2 the variable-size bytes written to
    /// the current file.
    /// </summary>
    private readonly Dictionary<String, Pair<Int64, Int64>> m_sizesOfWrittenData;

    /// <summary>
    /// Must be set before a non-empty import and must hold exactly one configuration with status
    /// Current, or Single throws.
    /// </summary>
    public List<LantariaConfiguration> CurrentConfigurations { get; set; }

    public EventsCsvTransferablePackageImporter(IHdDataRepository dataRepository)
    {
      if (dataRepository is null)
      {
        throw new ArgumentNullException(nameof(dataRepository));
      }

      m_dataWriter = dataRepository.EventsAccess.GetWriter(false);
      m_writers = new Dictionary<String, HdEventsFileWriter>();
      m_sizesOfWrittenData = new Dictionary<String, Pair<Int64, Int64>>();
    }

    public Boolean TryImport(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
    {
      if (contentIdentifier is null)
      {
        throw new ArgumentNullException(nameof(contentIdentifier));
      }

      if (inputStream is null)
      {
        throw new ArgumentNullException(nameof(inputStream));
      }

      // The parser is recreated only when the identifier changes; if none is registered, the
      // method returns false before reading the stream.
      if (!object.Equals(m_lastTransferablePackageIdentifier, contentIdentifier))
      {
        if (!EventsCsvTransferablePackageRowParserFactory.TryCreateRowParser(contentIdentifier, out IEventsCsvTransferablePackageRowParser rowParser))
          return false;

        m_rowParser = rowParser;
        m_lastTransferablePackageIdentifier = contentIdentifier;
      }

      if (inputStream.Length > 0)
      {
        var currentConfigurationId = CurrentConfigurations.Single(c => c.Status == ConfigurationStatus.Current).Id;
        using (TextReader tr = new StreamReader(inputStream))
        {
          String currentRow;
          while ((currentRow = tr.ReadLine()) is not null)
          {
            var splitRow = RowParserHelper.SplitLine(currentRow);
            // Runs outside the try block, so a malformed id, revision or GUID ends the import with
            // an exception instead of skipping the row.
            m_rowParser.ParseEntityInformation(splitRow, out Int32 eventId, out Int32 eventRevision, out Guid definitionId);

            var configurationNodeId = IntegerToGuidHelper.Concat(currentConfigurationId, eventId);

            // For example, an alarm row with revision 3 gives the key "Alarm3".
            m_currentKey = $"{m_rowParser.EventType}{eventRevision}";

            // The limit is checked before writing, so a file rolls over only after a total has
            // already passed 20,971,520 bytes; the last row written may push it slightly beyond.
            if (!m_writers.ContainsKey(m_currentKey) || m_sizesOfWrittenData[m_currentKey].Item1 > MAX_FILE_SIZE_IN_BYTES || m_sizesOfWrittenData[m_currentKey].Item2 > MAX_FILE_SIZE_IN_BYTES)
            {
              if (m_writers.ContainsKey(m_currentKey))
              {
                m_writers[m_currentKey].Dispose();
                m_writers[m_currentKey] = null;
              }
              m_writers[m_currentKey] = m_dataWriter.CreateEventsFile(m_rowParser.EventType, definitionId, configurationNodeId, eventRevision);
              m_sizesOfWrittenData[m_currentKey] = new Pair<Int64, Int64>(0, 0);
            }

            try
            {
              // Item2 serves as the offset of the next variable-size block, which holds because a
              // fresh file starts its totals at zero.
              var sizeOfWrittenData = m_rowParser.Serialize(splitRow, m_writers[m_currentKey].BinaryWriter, m_writers[m_currentKey].VariableSizeDataBinaryWriter, m_sizesOfWrittenData[m_currentKey].Item2, configurationNodeId, definitionId, out var timestamp, out var sizeOfWrittenVariableSizeData);
              m_dataWriter.SetMappingInformation(m_writers[m_currentKey], configurationNodeId, eventRevision, definitionId, timestamp);
              m_sizesOfWrittenData[m_currentKey].Item1 += sizeOfWrittenData;
              m_sizesOfWrittenData[m_currentKey].Item2 += sizeOfWrittenVariableSizeData;
            }
            catch (Exception ex)
            {
              // Failures in serializing or mapping are logged, and the loop moves on to the next
              // row.
              _logger.Error(ex, "Failed to import events table row");
            }
          }
        }

        return true;
      }

      // An empty stream returns false, though the parser choice above has already been updated.
      return false;
    }

    public void Dispose()
    {
      if (m_writers != null)
      {
        foreach (var writer in m_writers.Values)
        {
          writer.Dispose();
        }

        m_writers.Clear();
      }
    }
  }
}
