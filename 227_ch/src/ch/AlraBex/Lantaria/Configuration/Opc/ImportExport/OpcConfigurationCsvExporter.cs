/*
 * Writes an OPC configuration to a CSV file: one header block from the project information, then
 * one row per data entity. The same CsvValues object on the writer is refilled before each Write
 * call. Processing block fields are set once per block and then repeated on every entity row of
 * that block, so a block with no entities writes no rows. The constructor picks the alarm source
 * used for every row: the entity's AmplitudeFixedLimitsAlarm in the new alarm format, or its first
 * FixedLimitsServerAlarm in the old one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Configuration.Opc.ImportExport
{
    public class OpcConfigurationCsvExporter : IDisposable
    {
        /// <summary>
        /// Owned by this exporter and released in Dispose, which closes the output.
        /// </summary>
        private readonly OpcConfigurationCsvWriter _writer;
        private readonly bool _newAlarmFormat;
        public const string ExportedPbNameColumnHeader = OpcConfigurationCsvDefinition.PROCESSINGBLOCK_NAME;
        public const string ExportedPbValueGroupPortColumnHeader = OpcConfigurationCsvDefinition.DATAENTITY_NAME;

        public OpcConfigurationCsvExporter(string filePath, bool newAlarmFormat, Encoding encoding = null)
        {
            _newAlarmFormat = newAlarmFormat;
            // The field separator follows the current culture's list separator, so a file written
            // under one culture may split differently when read under another.
            var listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            _writer = new OpcConfigurationCsvWriter(filePath, listSeparator, encoding);
        }

        public void Dispose()
        {
            _writer?.Dispose();
        }

        public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<OpcProcessingBlock> processingBlocks)
        {
            // The header values must be assigned before WriteHeaderComments and WriteHeaderLine
            // run, because those calls read them from CsvValues.
            _writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
            _writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
            _writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
            _writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);

            _writer.WriteHeaderComments();
            _writer.WriteHeaderLine();

            foreach (var processingBlock in processingBlocks)
            {
                // These block values stay in CsvValues for the inner loop, so each entity row of
                // this block carries them.
                _writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(processingBlock.Name);
                _writer.CsvValues.ProcessingBlockIsDisable = new CsvWriteValue<bool>(processingBlock.IsDisabled);
                _writer.CsvValues.ProcessingBlockSynchronousUpdateRate = new CsvWriteValue<TimeSpan>(processingBlock.SynchronousUpdateRate);
                _writer.CsvValues.ProcessingBlockReadMode = new CsvWriteValue<OpcReadMode>(processingBlock.ReadMode);

                foreach (OpcDataEntity entity in processingBlock.Entities)
                {
                    _writer.CsvValues.DataEntityName = new CsvWriteValue<string>(entity.Name);
                    _writer.CsvValues.DataEntityIsDisable = new CsvWriteValue<bool>(entity.IsDisabled);
                    _writer.CsvValues.DataEntityOpcTag = new CsvWriteValue<string>(entity.OpcTagName);
                    _writer.CsvValues.DataEntityPhysicalQuantity = new CsvWriteValue<PhysicalQuantity>(entity.PhysicalQuantity);
                    _writer.CsvValues.DataEntityUnit = new CsvWriteValue<Unit>(entity.Unit);
                    // The qualifier column holds only the rectifier's family, and it is null when
                    // the entity has no rectifier.
                    _writer.CsvValues.DataEntityQualifier = entity.Rectifier != null ? new CsvWriteValue<RectifierFamily>(entity.Rectifier.Family) : null;
                    _writer.CsvValues.DataEntityScaleFactor = new CsvWriteValue<float>(entity.ScaleFactor);
                    _writer.CsvValues.DataEntityOffset = new CsvWriteValue<float>(entity.Offset);
                    _writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(entity.MinFullDisplayValue);
                    _writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(entity.MaxFullDisplayValue);

                    // Every alarm field is set in each branch, including the null branches, so
                    // alarm values from the previous entity are never left in CsvValues when Write
                    // runs.
                    if (_newAlarmFormat)
                    {
                        if (entity.AmplitudeFixedLimitsAlarm != null)
                        {
                            _writer.CsvValues.AlarmIsDisabled = new CsvWriteValue<bool>(entity.AmplitudeFixedLimitsAlarm.IsDisabled);
                            _writer.CsvValues.AlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(entity.AmplitudeFixedLimitsAlarm.IsEventGenerationDisabled);
                            _writer.CsvValues.AlarmUnit = new CsvWriteValue<Unit>(entity.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmsLimitsUnit);
                            // The new format stores limits as objects, so only their numeric Value
                            // is written, in the order they appear in Limits.
                            _writer.CsvValues.AlarmLimits = new CsvWriteValue<float[]>(entity.AmplitudeFixedLimitsAlarm.Limits.Select(l => l.Value).ToArray());
                            _writer.CsvValues.AlarmSeverities = new CsvWriteValue<SeverityLevel[]>(entity.AmplitudeFixedLimitsAlarm.Regions.ToArray());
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
                    else
                    {
                        // Only the first fixed-limits alarm is exported. Any further alarms of
                        // that type, and server alarms of other types, are left out of the row.
                        FixedLimitsServerAlarm alarm = entity.ServerAlarms.OfType<FixedLimitsServerAlarm>().FirstOrDefault();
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
                    // Each call emits one row from the current state of CsvValues, which combines
                    // the block fields and the entity fields.
                    _writer.Write();
                }
            }
        }
    }
}
