/*
 * Writes Modbus processing blocks and their data entities to a CSV file through a
 * ModbusProcessingBlockCsvWriter. Run first fills the header values and writes the header comments
 * and column line. It then walks every block and every entity in it, loading the values into the
 * writer's shared CsvValues object and calling Write once per entity. Because CsvValues is reused
 * for every row, each row must overwrite every field it owns, including the alarm fields when an
 * entity has no alarm. Dispose releases the writer once Run has finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
  /// <summary>
  /// CSV exporter of a modbus configuration.
  /// </summary>
  public class ModbusConfigurationCsvExporter : IDisposable
  {
    /// <summary>
    /// Holds the current row's values in CsvValues and is reused for every line written.
    /// </summary>
    private readonly ModbusProcessingBlockCsvWriter m_writer;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="filePath">The path of the file to be written.</param>
    /// <param name="encoding">The encoding used in the file.</param>
    public ModbusConfigurationCsvExporter(string filePath, Encoding encoding = null)
    {
      // The column separator comes from the current culture's list separator, so the same
      // configuration can give a comma or a semicolon depending on the machine. A reader must be
      // given that same separator.
      m_writer = new ModbusProcessingBlockCsvWriter(filePath, CultureInfo.CurrentCulture.TextInfo.ListSeparator, encoding);
    }

    /// <summary>
    /// Disposes all resources.
    /// </summary>
    public void Dispose()
    {
      // Releases the writer created for the file path.
      m_writer?.Dispose();
    }

    /// <summary>
    /// Creates the CSV file corresponding to the specified processing blocks.
    /// </summary>
    /// <param name="projectInformation">Information about the project.</param>
    /// <param name="processingBlocks">The processing blocks.</param>
    public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<ModbusProcessingBlock> processingBlocks)
    {
      // The header values must be set before WriteHeaderComments so that the comment lines carry
      // this project's information.
      m_writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
      m_writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
      m_writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
      m_writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);
      m_writer.WriteHeaderComments();
      m_writer.WriteHeaderLine();
      // Writes one CSV line per data entity and none per block, so a block without entities leaves
      // no line in the file.
      foreach (var processingBlock in processingBlocks)
      {
        // Block-level columns are set once per block and then repeated on each of its entity
        // lines.
        m_writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(processingBlock.Name);
        m_writer.CsvValues.ProcessingBlockIsDisable = new CsvWriteValue<bool>(processingBlock.IsDisabled);
        m_writer.CsvValues.ProcessingBlockUpdateRate = new CsvWriteValue<TimeSpan>(processingBlock.UpdateRate);
        m_writer.CsvValues.ProcessingBlockRequestDataInBlock = new CsvWriteValue<bool>(processingBlock.RequestDataInBlock);
        foreach (var dataEntity in processingBlock.Entities)
        {
          m_writer.CsvValues.DataEntityName = new CsvWriteValue<string>(dataEntity.Name);
          m_writer.CsvValues.DataEntityIsDisable = new CsvWriteValue<bool>(dataEntity.IsDisabled);
          m_writer.CsvValues.DataEntityPhysicalQuantity = new CsvWriteValue<PhysicalQuantity>(dataEntity.PhysicalQuantity);
          m_writer.CsvValues.DataEntityUnit = new CsvWriteValue<Unit>(dataEntity.Unit);
          // An entity without a rectifier leaves the column null rather than wrapping a null
          // family.
          m_writer.CsvValues.DataEntityQualifier = dataEntity.Rectifier != null ? new CsvWriteValue<RectifierFamily>(dataEntity.Rectifier.Family) : null;
          m_writer.CsvValues.DataEntityValueMultiplier = new CsvWriteValue<float>(dataEntity.ScaleFactor);
          m_writer.CsvValues.DataEntityValueOffset = new CsvWriteValue<float>(dataEntity.Offset);
          m_writer.CsvValues.DataEntityAddress = new CsvWriteValue<long>(dataEntity.Address);
          m_writer.CsvValues.DataEntityMemorySpace = new CsvWriteValue<ModbusMemorySpace>(dataEntity.MemorySpace);
          // The swapping setting is stored as a ByteOrder; the importer converts it back with
          // GetCorrespondingSwapping.
          m_writer.CsvValues.DataEntityByteOrdering = new CsvWriteValue<ByteOrder>(dataEntity.Swapping.GetCorrespondingByteOrder());
          m_writer.CsvValues.DataEntityDataType = new CsvWriteValue<ModbusType>(dataEntity.SourceType);
          m_writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(dataEntity.MinFullDisplayValue);
          m_writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(dataEntity.MaxFullDisplayValue);
          m_writer.CsvValues.DataEntityMeasurementRangeScalingEnabled = new CsvWriteValue<bool>(dataEntity.RangeEnabled);
          m_writer.CsvValues.DataEntityMeasurementRangeScalingMin = new CsvWriteValue<float>(dataEntity.RangeFrom);
          m_writer.CsvValues.DataEntityMeasurementRangeScalingMax = new CsvWriteValue<float>(dataEntity.RangeTo);
          // Only the first fixed-limits alarm of the entity is exported, and server alarms of
          // other types are skipped.
          var alarm = dataEntity.ServerAlarms.OfType<FixedLimitsServerAlarm>().FirstOrDefault();
          if (alarm != null)
          {
            m_writer.CsvValues.AlarmIsDisabled = new CsvWriteValue<bool>(alarm.IsDisabled);
            m_writer.CsvValues.AlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(alarm.IsEventGenerationDisabled);
            m_writer.CsvValues.AlarmUnit = new CsvWriteValue<Unit>(alarm.LimitsUnit);
            m_writer.CsvValues.AlarmLimits = new CsvWriteValue<float[]>(alarm.Limits.ToArray());
            m_writer.CsvValues.AlarmSeverities = new CsvWriteValue<SeverityLevel[]>(alarm.Regions.ToArray());
          }
          else
          {
            // These fields must be cleared, or the previous entity's alarm would be written again
            // on this line.
            m_writer.CsvValues.AlarmIsDisabled = null;
            m_writer.CsvValues.AlarmIsEventGenerationDisabled = null;
            m_writer.CsvValues.AlarmUnit = null;
            m_writer.CsvValues.AlarmLimits = null;
            m_writer.CsvValues.AlarmSeverities = null;
          }
          // Emits the line from the values currently held in CsvValues.
          m_writer.Write();
        }
      }
    }
  }
}
