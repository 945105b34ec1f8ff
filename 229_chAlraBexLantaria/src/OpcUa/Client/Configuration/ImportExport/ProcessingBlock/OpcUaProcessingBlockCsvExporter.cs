using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
	/// <summary>
	/// Exports OPC UA processing blocks to a CSV file format.
	/// </summary>
	public class OpcUaProcessingBlockCsvExporter : IDisposable
	{
		/// <summary>
		/// The underlying <see cref="CsvWriter"/> for writing CSV data.
		/// </summary>
		private readonly OpcUaProcessingBlockCsvWriter _writer;

		/// <summary>
		/// Indicates whether the new alarm format should be used during export.
		/// </summary>
		private readonly bool _newAlarmFormat;

		/// <summary>
		/// Initializes a new instance of the <see cref="OpcUaProcessingBlockCsvExporter"/> class,
		/// configuring it to write to the specified file using the given encoding.
		/// </summary>
		/// <param name="filePath">The path to the CSV file.</param>
		/// <param name="encoding">The file encoding for the CSV data.</param>
		/// <param name="newAlarmFormat">Whether the alarms are exported in the new alarm format.</param>
		public OpcUaProcessingBlockCsvExporter(string filePath, bool newAlarmFormat, Encoding encoding = null)
		{
			// This flag decides which model the alarm columns are read from: the per-entity
			// amplitude alarm, or the first fixed-limits server alarm.
			_newAlarmFormat = newAlarmFormat;
			// The field separator is taken from the current culture's list separator, for example
			// ";" under cultures that use a decimal comma. A file written on one culture may
			// therefore not split the same way on another.
			_writer = new OpcUaProcessingBlockCsvWriter(filePath,
				System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
				encoding);
		}

		/// <inheritdoc/>
		public void Dispose() {
			// The null-conditional covers a constructor that threw before the writer was assigned.
			_writer?.Dispose();
		}

		/// <summary>
		/// Executes the export process, writing the provided project information and processing blocks
		/// to the CSV file specified in the constructor.
		/// </summary>
		/// <param name="projectInformation">Project information to be written as metadata.</param>
		/// <param name="processingBlocks">The processing blocks to export.</param>
		public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<OpcUaProcessingBlock> processingBlocks)
		{
			// Write CSV file header including project metadata and comments
			_writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
			// The header values must be set before WriteHeaderComments, which emits them. The
			// column header line is then written after the comments.
			_writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
			_writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
			_writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);
			_writer.WriteHeaderComments();
			_writer.WriteHeaderLine();

			// Iterate through each processing block and export its data
			foreach (var pb in processingBlocks)
			{
				// Set processing block-specific values
				_writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(pb.Name);
				// The CsvValues slots persist between rows. Every slot is therefore overwritten
				// for each entity, and anything left unassigned would leak the previous row's
				// value.
				_writer.CsvValues.ProcessingBlockIsDisable = new CsvWriteValue<bool>(pb.IsDisabled);
				// The publishing interval is converted to a TimeSpan so that it matches the range
				// column defined in TimeSpan units.
				_writer.CsvValues.ProcessingBlockPublishingInterval = new CsvWriteValue<TimeSpan>(pb.PublishingInterval.ToTimeSpan());
				_writer.CsvValues.ProcessingBlockTimestamping = new CsvWriteValue<OpcUaTimestamping>(pb.Timestamping);

				// Export each data entity within the processing block
				foreach (var de in pb.Entities.OfType<OpcUaScalarDataEntity>())
				{
					// Only scalar data entities are exported. Entities of other kinds are silently
					// skipped, and a block with none of them writes no rows at all.
					_writer.CsvValues.DataEntityName = new CsvWriteValue<string>(de.Name);
					_writer.CsvValues.DataEntityIsDisable = new CsvWriteValue<bool>(de.IsDisabled);
					_writer.CsvValues.DataEntityOpcNode = new CsvWriteValue<string>(de.OpcUaNode);
					_writer.CsvValues.DataEntityPhysicalQuantity = new CsvWriteValue<PhysicalQuantity>(de.PhysicalQuantity);
					_writer.CsvValues.DataEntityUnit = new CsvWriteValue<Unit>(de.Unit);
					// A missing rectifier is written as null, an empty cell, so the previous
					// entity's qualifier is not carried over.
					_writer.CsvValues.DataEntityQualifier = de.Rectifier != null
						? new CsvWriteValue<RectifierFamily>(de.Rectifier.Family)
						: null;
					_writer.CsvValues.DataEntityScaleFactor = new CsvWriteValue<float>(de.ScaleFactor);
					_writer.CsvValues.DataEntityOffset = new CsvWriteValue<float>(de.Offset);
					_writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(de.MinFullDisplayValue);
					_writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(de.MaxFullDisplayValue);
					if(_newAlarmFormat)
					{
						if (de.AmplitudeFixedLimitsAlarm != null)
						{
							_writer.CsvValues.AlarmIsDisabled = new CsvWriteValue<bool>(de.AmplitudeFixedLimitsAlarm.IsDisabled);
							_writer.CsvValues.AlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(de.AmplitudeFixedLimitsAlarm.IsEventGenerationDisabled);
							_writer.CsvValues.AlarmUnit = new CsvWriteValue<Unit>(de.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmsLimitsUnit);
							// In the new format the limits are objects, so only their values are
							// projected to floats. Any other data they carry is not exported.
							_writer.CsvValues.AlarmLimits = new CsvWriteValue<float[]>(de.AmplitudeFixedLimitsAlarm.Limits.Select(l => l.Value).ToArray());
							_writer.CsvValues.AlarmSeverities = new CsvWriteValue<SeverityLevel[]>(de.AmplitudeFixedLimitsAlarm.Regions.ToArray());
						}
						else{
							// With no alarm, all five alarm slots must be cleared. Otherwise the
							// previous entity's alarm would be repeated on this row.
							_writer.CsvValues.AlarmIsDisabled = null;
							_writer.CsvValues.AlarmIsEventGenerationDisabled = null;
							_writer.CsvValues.AlarmUnit = null;
							_writer.CsvValues.AlarmLimits = null;
							_writer.CsvValues.AlarmSeverities = null;
						}
					}
					else {
						// Only the first fixed-limits server alarm is exported, and any further
						// ones are dropped.
						var alarm = de.ServerAlarms.OfType<FixedLimitsServerAlarm>().FirstOrDefault();
						if (alarm != null)
						{
							_writer.CsvValues.AlarmIsDisabled = new CsvWriteValue<bool>(alarm.IsDisabled);
							_writer.CsvValues.AlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(alarm.IsEventGenerationDisabled);
							_writer.CsvValues.AlarmUnit = new CsvWriteValue<Unit>(alarm.LimitsUnit);
							_writer.CsvValues.AlarmLimits = new CsvWriteValue<float[]>(alarm.Limits.ToArray());
							_writer.CsvValues.AlarmSeverities = new CsvWriteValue<SeverityLevel[]>(alarm.Regions.ToArray());
						}
						else
						{
							_writer.CsvValues.AlarmIsDisabled = null;
							_writer.CsvValues.AlarmIsEventGenerationDisabled = null;
							_writer.CsvValues.AlarmUnit = null;
							_writer.CsvValues.AlarmLimits = null;
							_writer.CsvValues.AlarmSeverities = null;
						}
					}

					// Write the assembled data entity line to file
					_writer.Write();
				}
			}
		}
	}
}
