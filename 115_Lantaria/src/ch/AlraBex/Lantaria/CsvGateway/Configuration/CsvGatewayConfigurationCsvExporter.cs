/*
 * Writes a configuration CSV file from project information and a set of processing blocks. The
 * constructor opens a CsvGatewayConfigurationCsvWriter that uses the current culture's list
 * separator. Run fills the header values and writes the header comments and header line first. It
 * then goes through each block and writes one row for each scalar or vector data entity. Every row
 * is built in the writer's shared CsvValues buffer, so each writer method must set or null every
 * entity and alarm column before calling Write.
 */
using System.Text;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Csv;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Globalization;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGatewayConfigurationCsvExporter : IDisposable
    {
        /// <summary>
        /// Its CsvValues object is reused for every row. A value assigned for one row is still
        /// there for the next unless it is assigned again.
        /// </summary>
        private readonly CsvGatewayConfigurationCsvWriter _writer;

        public CsvGatewayConfigurationCsvExporter(string filePath, Encoding encoding = null)
        {
            // The separator comes from CultureInfo.CurrentCulture, so files exported under
            // cultures with different list separators will differ. The importer therefore takes
            // its separator as a parameter.
            _writer = new CsvGatewayConfigurationCsvWriter(filePath, CultureInfo.CurrentCulture.TextInfo.ListSeparator, encoding);
        }

        public void Dispose()
        {
            _writer?.Dispose();
        }

        public void Run(ConfigurationProjectInformation projectInformation, IEnumerable<CsvGatewayProcessingBlock> processingBlocks)
        {
            // The header values must be assigned before WriteHeaderComments is called, because
            // that call reads them from the buffer.
            _writer.CsvValues.HeaderVersion = new CsvWriteValue<string>(projectInformation.Version);
            _writer.CsvValues.HeaderDate = new CsvWriteValue<DateTime>(projectInformation.CurrentDate);
            _writer.CsvValues.HeaderRevision = new CsvWriteValue<int>(projectInformation.ConfigurationRevision);
            _writer.CsvValues.HeaderComputer = new CsvWriteValue<string>(projectInformation.Computer);

            _writer.WriteHeaderComments();
            _writer.WriteHeaderLine();

            // The block name and disabled flag are set once per block. They stay in the buffer for
            // every entity row written for that block. A block with no scalar or vector entities
            // produces no row.
            foreach (var processingBlock in processingBlocks)
            {
                _writer.CsvValues.ProcessingBlockName = new CsvWriteValue<string>(processingBlock.Name);
                _writer.CsvValues.ProcessingBlockIsDisable = new CsvWriteValue<bool>(processingBlock.IsDisabled);

                // All scalar entities are written before any vector entities, whatever their order
                // in Entities. Entities of any other type are skipped.
                processingBlock.Entities.OfType<CsvGatewayScalarDataEntity>().ForEach(WriteScalarDataEntity);
                processingBlock.Entities.OfType<CsvGatewayVectorDataEntity>().ForEach(WriteVectorDataEntity);
            }
        }

        private void WriteScalarDataEntity(CsvGatewayScalarDataEntity dataEntity)
        {
            _writer.CsvValues.DataEntityType = new CsvWriteValue<CsvGatewayDataEntityType>(CsvGatewayDataEntityType.Scalar);
            _writer.CsvValues.DataEntityName = new CsvWriteValue<string>(dataEntity.Name);
            _writer.CsvValues.DataEntityIsDisable = new CsvWriteValue<bool>(dataEntity.IsDisabled);
            _writer.CsvValues.DataEntityAmplitudeColumnName = new CsvWriteValue<string>(dataEntity.AmplitudeCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntityPhaseColumnName = null;
            _writer.CsvValues.DataEntityQualityColumnName = new CsvWriteValue<string>(dataEntity.QualityCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntitySpeedColumnName = new CsvWriteValue<string>(dataEntity.SpeedCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntitySpeedUnit = new CsvWriteValue<Unit>(dataEntity.SpeedUnit);
            _writer.CsvValues.DataEntityPhysicalQuantity = new CsvWriteValue<PhysicalQuantity>(dataEntity.PhysicalQuantity);
            _writer.CsvValues.DataEntityUnit = new CsvWriteValue<Unit>(dataEntity.Unit);
            // A missing rectifier becomes a null qualifier, which clears any qualifier left by the
            // previous row.
            _writer.CsvValues.DataEntityQualifier = dataEntity.Rectifier != null ? new CsvWriteValue<RectifierFamily>(dataEntity.Rectifier.Family) : null;
            _writer.CsvValues.DataEntityPhaseQualifier = null;
            _writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(dataEntity.MinFullDisplayValue);
            _writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(dataEntity.MaxFullDisplayValue);

            // Only the first FixedLimitsServerAlarm is exported. Further fixed-limit alarms on the
            // entity are dropped. Passing null when the entity has none clears the previous row's
            // alarm columns.
            SetFixedLimitAlarmValues(dataEntity.ServerAlarms.OfType<FixedLimitsServerAlarm>().FirstOrDefault());
            // A scalar entity never exports an acceptance-region alarm. Passing null clears all
            // eight acceptance-region columns, which a preceding vector row may have filled.
            SetAcceptanceRegionAlarmValues(null);

            // Write runs only after every entity and alarm column has been assigned, so the row
            // contains no value left from an earlier entity.
            _writer.Write();
        }

        /// <summary>
        /// Any phase-related fields set here are cleared by the scalar writer, so they do not
        /// persist into later scalar rows.
        /// </summary>
        private void WriteVectorDataEntity(CsvGatewayVectorDataEntity dataEntity)
        {
            _writer.CsvValues.DataEntityType = new CsvWriteValue<CsvGatewayDataEntityType>(CsvGatewayDataEntityType.Vector);
            _writer.CsvValues.DataEntityName = new CsvWriteValue<string>(dataEntity.Name);
            _writer.CsvValues.DataEntityIsDisable = new CsvWriteValue<bool>(dataEntity.IsDisabled);
            _writer.CsvValues.DataEntityAmplitudeColumnName = new CsvWriteValue<string>(dataEntity.AmplitudeCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntityPhaseColumnName = new CsvWriteValue<string>(dataEntity.PhaseCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntityQualityColumnName = new CsvWriteValue<string>(dataEntity.QualityCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntitySpeedColumnName = new CsvWriteValue<string>(dataEntity.SpeedCsvColumnNameWithPlaceholders);
            _writer.CsvValues.DataEntitySpeedUnit = new CsvWriteValue<Unit>(dataEntity.SpeedUnit);
            _writer.CsvValues.DataEntityPhysicalQuantity = new CsvWriteValue<PhysicalQuantity>(dataEntity.PhysicalQuantity);
            _writer.CsvValues.DataEntityUnit = new CsvWriteValue<Unit>(dataEntity.Unit);
            _writer.CsvValues.DataEntityQualifier = dataEntity.Rectifier != null ? new CsvWriteValue<RectifierFamily>(dataEntity.Rectifier.Family) : null;
            // The phase qualifier comes from PhasePreferredRectifier, which is separate from the
            // amplitude Rectifier used for DataEntityQualifier. Each is nulled on its own when
            // missing.
            _writer.CsvValues.DataEntityPhaseQualifier = dataEntity.PhasePreferredRectifier != null ? new CsvWriteValue<RectifierFamily>(dataEntity.PhasePreferredRectifier.Family) : null;
            _writer.CsvValues.DataEntityMinFullDisplay = new CsvWriteValue<PhysicalValue>(dataEntity.MinFullDisplayValue);
            _writer.CsvValues.DataEntityMaxFullDisplay = new CsvWriteValue<PhysicalValue>(dataEntity.MaxFullDisplayValue);

            SetFixedLimitAlarmValues(dataEntity.ServerAlarms.OfType<FixedLimitsServerAlarm>().FirstOrDefault());
            // As with fixed limits, only the first ring-sector acceptance-region alarm is written.
            SetAcceptanceRegionAlarmValues(dataEntity.ServerAlarms.OfType<RingSectorAcceptanceRegionServerAlarm>().FirstOrDefault());

            _writer.Write();
        }

        /// <summary>
        /// With an alarm, all five fixed-limit columns are filled. With null, all five are reset,
        /// so nothing from an earlier row carries over.
        /// </summary>
        private void SetFixedLimitAlarmValues(FixedLimitsServerAlarm fixedLimitAlarm)
        {
            if (fixedLimitAlarm != null)
            {
                _writer.CsvValues.FixedLimitsAlarmIsDisabled = new CsvWriteValue<bool>(fixedLimitAlarm.IsDisabled);
                _writer.CsvValues.FixedLimitsAlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(fixedLimitAlarm.IsEventGenerationDisabled);
                _writer.CsvValues.FixedLimitsAlarmUnit = new CsvWriteValue<Unit>(fixedLimitAlarm.LimitsUnit);
                // Limits and Regions are copied into arrays at this point. The row holds their
                // contents as they are when the entity is written.
                _writer.CsvValues.FixedLimitsAlarmLimits = new CsvWriteValue<float[]>(fixedLimitAlarm.Limits.ToArray());
                _writer.CsvValues.FixedLimitsAlarmSeverities = new CsvWriteValue<SeverityLevel[]>(fixedLimitAlarm.Regions.ToArray());
            }
            else
            {
                _writer.CsvValues.FixedLimitsAlarmIsDisabled = null;
                _writer.CsvValues.FixedLimitsAlarmIsEventGenerationDisabled = null;
                _writer.CsvValues.FixedLimitsAlarmUnit = null;
                _writer.CsvValues.FixedLimitsAlarmLimits = null;
                _writer.CsvValues.FixedLimitsAlarmSeverities = null;
            }
        }

        /// <summary>
        /// Works like SetFixedLimitAlarmValues for the eight acceptance-region columns: it fills
        /// them all from the alarm or nulls them all.
        /// </summary>
        private void SetAcceptanceRegionAlarmValues(RingSectorAcceptanceRegionServerAlarm serverAlarm)
        {
            if (serverAlarm != null)
            {
                _writer.CsvValues.AcceptanceRegionAlarmIsDisabled = new CsvWriteValue<bool>(serverAlarm.IsDisabled);
                _writer.CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled = new CsvWriteValue<bool>(serverAlarm.IsEventGenerationDisabled);
                _writer.CsvValues.AcceptanceRegionAlarmMinAmplitude = new CsvWriteValue<PhysicalValue>(serverAlarm.MinAmplitude);
                _writer.CsvValues.AcceptanceRegionAlarmMaxAmplitude = new CsvWriteValue<PhysicalValue>(serverAlarm.MaxAmplitude);
                _writer.CsvValues.AcceptanceRegionAlarmMinPhase = new CsvWriteValue<PhysicalValue>(serverAlarm.MinPhase);
                _writer.CsvValues.AcceptanceRegionAlarmMaxPhase = new CsvWriteValue<PhysicalValue>(serverAlarm.MaxPhase);
                _writer.CsvValues.AcceptanceRegionAlarmInsideSeverity = new CsvWriteValue<SeverityLevel>(serverAlarm.InsideSeverity);
                _writer.CsvValues.AcceptanceRegionAlarmOutsideSeverity = new CsvWriteValue<SeverityLevel>(serverAlarm.OutsideSeverity);
            }
            else
            {
                _writer.CsvValues.AcceptanceRegionAlarmIsDisabled = null;
                _writer.CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled = null;
                _writer.CsvValues.AcceptanceRegionAlarmMinAmplitude = null;
                _writer.CsvValues.AcceptanceRegionAlarmMaxAmplitude = null;
                _writer.CsvValues.AcceptanceRegionAlarmMinPhase = null;
                _writer.CsvValues.AcceptanceRegionAlarmMaxPhase = null;
                _writer.CsvValues.AcceptanceRegionAlarmInsideSeverity = null;
                _writer.CsvValues.AcceptanceRegionAlarmOutsideSeverity = null;
            }
        }
    }
}
