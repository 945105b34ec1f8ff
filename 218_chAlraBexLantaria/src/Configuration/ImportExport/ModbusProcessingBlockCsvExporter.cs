/*
 * Writes Modbus processing blocks to a CSV file, one row per data entity, using the current
 * culture's list separator. The writer's CsvValues acts as one shared row buffer. The header
 * values are set once, and then the header comments and the header line are written. For each
 * block, the block columns are set once and carried into every row of that block. The entity and
 * alarm columns are then overwritten for each row before Write is called. A block with no entities
 * produces no row.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
	public class ModbusProcessingBlockCsvExporter : System.IDisposable
	{
		private readonly ModbusProcessingBlockCsvWriter m_writer;
		/// <summary>
		/// The separator follows the machine's culture, for example a comma for en-US and a
		/// semicolon for many European cultures, so the file must be read back with the same
		/// separator.
		/// </summary>
		public ModbusProcessingBlockCsvExporter(System.String filePath, Encoding? encoding = null)
		{
			m_writer = new ModbusProcessingBlockCsvWriter(
				filePath,
				System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
				encoding);
		}
		#region IDisposable interface
		public void Dispose()
		{
			m_writer?.Dispose();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Executes the csv file writing.
		/// </summary>
		/// <param name="projectInformation">The configuration project information.</param>
		/// <param name="processingBlocks">All the unpackaged processing blocks to be exported.</param>
		public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<ModbusProcessingBlock> processingBlocks)
		{
			// All four header values must be assigned before WriteHeaderComments, which writes
			// them out.
			m_writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
			m_writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
			m_writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
			m_writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);
			m_writer.WriteHeaderComments();
			m_writer.WriteHeaderLine();

			foreach (var processingBlock in processingBlocks)
			{
				// These block columns stay in the buffer for every entity row of this block and
				// are only replaced when the next block starts.
				m_writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(processingBlock.Name);
				m_writer.CsvValues.ProcessingBlockIsDisable = new CsvWriteValue<bool>(processingBlock.IsDisabled);
				m_writer.CsvValues.ProcessingBlockUpdateRate = new CsvWriteValue<TimeSpan>(processingBlock.UpdateRate);
				m_writer.CsvValues.ProcessingBlockRequestDataInBlock = new CsvWriteValue<bool>(processingBlock.RequestDataInBlock);

				foreach (var entity in processingBlock.Entities)
				{
					m_writer.CsvValues.DataEntityName = new CsvWriteValue<string>(entity.Name);
					m_writer.CsvValues.DataEntityIsDisable = new CsvWriteValue<bool>(entity.IsDisabled);
					m_writer.CsvValues.DataEntityPhysicalQuantity = new CsvWriteValue<PhysicalQuantity>(entity.PhysicalQuantity);
					m_writer.CsvValues.DataEntityUnit = new CsvWriteValue<Unit>(entity.Unit);
					// A null column value marks an entity without a rectifier. Otherwise only the
					// rectifier's Family is written, not the rectifier itself.
					m_writer.CsvValues.DataEntityQualifier = entity.Rectifier != null ? new CsvWriteValue<RectifierFamily>(entity.Rectifier.Family) : null;
					m_writer.CsvValues.DataEntityValueMultiplier = new CsvWriteValue<float>(entity.ScaleFactor);
					m_writer.CsvValues.DataEntityValueOffset = new CsvWriteValue<float>(entity.Offset);
					m_writer.CsvValues.DataEntityAddress = new CsvWriteValue<long>(entity.Address);
					m_writer.CsvValues.DataEntityMemorySpace = new CsvWriteValue<ModbusMemorySpace>(entity.MemorySpace);
					// The entity's Swapping is written as a ByteOrder. The importer turns it back
					// with GetCorrespondingSwapping.
					m_writer.CsvValues.DataEntityByteOrdering = new CsvWriteValue<ByteOrder>(entity.Swapping.GetCorrespondingByteOrder());
					m_writer.CsvValues.DataEntityDataType = new CsvWriteValue<ModbusType>(entity.SourceType);
					m_writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(entity.MinFullDisplayValue);
					m_writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(entity.MaxFullDisplayValue);
					m_writer.CsvValues.DataEntityMeasurementRangeScalingEnabled = new CsvWriteValue<bool>(entity.RangeEnabled);
					m_writer.CsvValues.DataEntityMeasurementRangeScalingMin = new CsvWriteValue<float>(entity.RangeFrom);
					m_writer.CsvValues.DataEntityMeasurementRangeScalingMax = new CsvWriteValue<float>(entity.RangeTo);

					// Only the first FixedLimitsServerAlarm is exported. Other alarm types, and
					// any further fixed-limits alarms, do not appear in the file.
					var serverAlarm = entity.ServerAlarms.OfType<FixedLimitsServerAlarm>().FirstOrDefault();
					if (serverAlarm != null)
					{
						m_writer.CsvValues.AlarmIsDisabled = new CsvWriteValue<bool>(serverAlarm.IsDisabled);
						m_writer.CsvValues.AlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(serverAlarm.IsEventGenerationDisabled);
						m_writer.CsvValues.AlarmUnit = new CsvWriteValue<Unit>(serverAlarm.LimitsUnit);
						m_writer.CsvValues.AlarmLimits = new CsvWriteValue<float[]>(serverAlarm.Limits.ToArray());
						m_writer.CsvValues.AlarmSeverities = new CsvWriteValue<SeverityLevel[]>(serverAlarm.Regions.ToArray());
					}
					else
					{
						// The alarm columns must be cleared here, because the buffer is shared
						// across rows. Otherwise an entity without an alarm would be written with
						// the previous entity's alarm values.
						m_writer.CsvValues.AlarmIsDisabled = null;
						m_writer.CsvValues.AlarmIsEventGenerationDisabled = null;
						m_writer.CsvValues.AlarmUnit = null;
						m_writer.CsvValues.AlarmLimits = null;
						m_writer.CsvValues.AlarmSeverities = null;
					}

					// Emits one row from the current buffer: the block, entity and alarm columns
					// together.
					m_writer.Write();
				}
			}
		}
		#endregion
	}
}
