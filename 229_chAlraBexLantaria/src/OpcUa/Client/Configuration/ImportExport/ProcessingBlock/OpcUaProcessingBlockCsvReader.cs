/*
 * Reads an OPC UA processing block CSV file row by row into typed values. After the base class
 * reads a row, each column is parsed into CsvValues in a fixed order. The unit, qualifier and
 * full-display columns are set up with the row's physical quantity before they are parsed. An
 * unreadable or invalid row resets every value to default, and IsAlarmExisting tells the importer
 * whether the row carries alarm data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
    /// <summary>
    /// Utility dedicated to reading values from an OPC UA Processing Block CSV file.
    /// </summary>
    public class OpcUaProcessingBlockCsvReader : CsvWithDefinitionReader
    {
        #region Fields

        /// <summary>
        /// One definition per reader; its column definitions are changed for each row (physical
        /// quantity, default values) before dependent columns are parsed.
        /// </summary>
        private readonly OpcUaProcessingBlockCsvDefinition _definition;

        #endregion

        #region Properties

        public OpcUaProcessingBlockCsvValues CsvValues { get; }

        public OpcUaProcessingBlockCsvDefinition Definition => _definition;

        /// <summary>
        /// Set in Read, only when a row was read.
        /// </summary>
        public bool IsAlarmExisting { get; private set; }

        #endregion

        #region Constructors

        public OpcUaProcessingBlockCsvReader(string filePath, char separator, Encoding encoding) : base(filePath, separator, encoding)
        {
            _definition = new OpcUaProcessingBlockCsvDefinition();
            CsvValues = new OpcUaProcessingBlockCsvValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the base result, so a row can be read yet invalid; callers check
        /// IsCurrentLineValid as well.
        /// </summary>
        public override bool Read(ICollection<CsvResultInfo> results)
        {
            var read = base.Read(results);

            if (read)
            {
                // &= does not short-circuit, so every column is still parsed and reports its own
                // error into results after an earlier failure.
                IsCurrentLineValid &= TryGetValue<string>(_definition.ProcessingBlockName.SystemName, out var csvReadProcessingBlockName, results);
                CsvValues.ProcessingBlockName = csvReadProcessingBlockName;
                IsCurrentLineValid &= TryGetValue<bool>(_definition.ProcessingBlockIsDisable.SystemName, out var csvReadProcessingBlockIsDisable, results);
                CsvValues.ProcessingBlockIsDisable = csvReadProcessingBlockIsDisable;
                IsCurrentLineValid &= TryGetValue<TimeSpan>(_definition.ProcessingBlockPublishingInterval.SystemName, out var csvReadProcessingBlockPublishingInterval, results);
                CsvValues.ProcessingBlockPublishingInterval = csvReadProcessingBlockPublishingInterval;
                IsCurrentLineValid &= TryGetValue<OpcUaTimestamping>(_definition.ProcessingBlockTimestamping.SystemName, out var csvReadProcessingBlockTimestamping, results);
                CsvValues.ProcessingBlockTimestamping = csvReadProcessingBlockTimestamping;

                IsCurrentLineValid &= TryGetValue<string>(_definition.DataEntityName.SystemName, out var csvReadDataEntityName, results);
                CsvValues.DataEntityName = csvReadDataEntityName;
                IsCurrentLineValid &= TryGetValue<bool>(_definition.DataEntityIsDisable.SystemName, out var csvReadDataEntityIsDisable, results);
                CsvValues.DataEntityIsDisable = csvReadDataEntityIsDisable;
                IsCurrentLineValid &= TryGetValue<string>(_definition.DataEntityOpcUaNode.SystemName, out var csvReadDataEntityOpcNode, results);
                CsvValues.DataEntityOpcNode = csvReadDataEntityOpcNode;
                IsCurrentLineValid &= TryGetValue<PhysicalQuantity>(_definition.DataEntityPhysicalQuantity.SystemName, out var csvReadDataEntityPhysicalQuantity, results);
                CsvValues.DataEntityPhysicalQuantity = csvReadDataEntityPhysicalQuantity;

                // Unit, qualifier and full-display columns depend on the physical quantity, so
                // they are parsed only when the quantity column yielded a value.
                if (CsvValues.DataEntityPhysicalQuantity is not null)
                {
                    ((UnitCsvColumnDefinition)_definition.DataEntityUnit.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    // Parsed only after the column definition above has received the quantity, so
                    // that units are interpreted for that quantity.
                    IsCurrentLineValid &= TryGetValue<Unit>(_definition.DataEntityUnit.SystemName, out var csvReadDataEntityUnit, results);
                    CsvValues.DataEntityUnit = csvReadDataEntityUnit;
                    ((QualifierCsvColumnDefinition)_definition.DataEntityQualifier.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    // The qualifier column is likewise set to the row's quantity first.
                    IsCurrentLineValid &= TryGetValue<RectifierFamily>(_definition.DataEntityQualifier.SystemName, out var csvReadDataEntityQualifier, results);
                    CsvValues.DataEntityQualifier = csvReadDataEntityQualifier;
                    _definition.DataEntityMinFullDisplay.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    // A missing minimum defaults to 0 in the quantity's default unit; together
                    // with the maximum default below, an empty pair gives a 0 to 1 range.
                    _definition.DataEntityMinFullDisplay.SetDefaultValue(new PhysicalValue(0f, CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit, true));
                    IsCurrentLineValid &= TryGetValue<PhysicalValue>(_definition.DataEntityMinFullDisplay.SystemName, out var csvReadDataEntityMinFullDisplay, results);
                    CsvValues.DataEntityMinFullDisplay = csvReadDataEntityMinFullDisplay;
                    _definition.DataEntityMaxFullDisplay.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    // A missing maximum defaults to 1 in the quantity's default unit.
                    _definition.DataEntityMaxFullDisplay.SetDefaultValue(new PhysicalValue(1f, CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit, true));
                    IsCurrentLineValid &= TryGetValue<PhysicalValue>(_definition.DataEntityMaxFullDisplay.SystemName, out var csvReadDataEntityMaxFullDisplay, results);
                    CsvValues.DataEntityMaxFullDisplay = csvReadDataEntityMaxFullDisplay;
                }

                IsCurrentLineValid &= TryGetValue<float>(_definition.DataEntityScaleFactor.SystemName, out var csvReadDataEntityScaleFactor, results);
                CsvValues.DataEntityScaleFactor = csvReadDataEntityScaleFactor;
                IsCurrentLineValid &= TryGetValue<float>(_definition.DataEntityOffset.SystemName, out var csvReadDataEntityOffset, results);
                CsvValues.DataEntityOffset = csvReadDataEntityOffset;

                IsCurrentLineValid &= TryGetValue<bool>(_definition.AlarmIsDisabled.SystemName, out var csvReadAlarmIsDisabled, results);
                CsvValues.AlarmIsDisabled = csvReadAlarmIsDisabled;
                IsCurrentLineValid &= TryGetValue<bool>(_definition.AlarmIsEventGenerationDisabled.SystemName, out var csvReadAlarmIsEventGenerationDisabled, results);
                CsvValues.AlarmIsEventGenerationDisabled = csvReadAlarmIsEventGenerationDisabled;
                // The alarm unit also depends on the data entity's physical quantity.
                if (CsvValues.DataEntityPhysicalQuantity is not null)
                {
                    ((UnitCsvColumnDefinition)_definition.AlarmUnit.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    IsCurrentLineValid &= TryGetValue<Unit>(_definition.AlarmUnit.SystemName, out var csvReadAlarmUnit, results);
                    CsvValues.AlarmUnit = csvReadAlarmUnit;
                }
                IsCurrentLineValid &= TryGetValue<SeverityLevel[]>(_definition.AlarmSeverities.SystemName, out var csvReadAlarmSeverities, results);
                CsvValues.AlarmSeverities = csvReadAlarmSeverities;
                IsCurrentLineValid &= TryGetValue<float[]>(_definition.AlarmLimits.SystemName, out var csvReadAlarmLimits, results);
                CsvValues.AlarmLimits = csvReadAlarmLimits;
                // An alarm exists only on a valid row where at least one alarm column had a value;
                // an empty alarm section yields false.
                IsAlarmExisting = IsCurrentLineValid && (CsvValues.AlarmIsDisabled.IsValuePresent || CsvValues.AlarmIsEventGenerationDisabled.IsValuePresent || CsvValues.AlarmUnit.IsValuePresent || CsvValues.AlarmSeverities.IsValuePresent || CsvValues.AlarmLimits.IsValuePresent);
            }
            // Clearing the values on end of file or on an invalid row stops a caller from picking
            // up values from an earlier row.
            if (!read || !IsCurrentLineValid)
            {
                CsvValues.ProcessingBlockName = default;
                CsvValues.ProcessingBlockIsDisable = default;
                CsvValues.ProcessingBlockPublishingInterval = default;
                CsvValues.ProcessingBlockTimestamping = default;

                CsvValues.DataEntityName = default;
                CsvValues.DataEntityIsDisable = default;
                CsvValues.DataEntityOpcNode = default;
                CsvValues.DataEntityPhysicalQuantity = default;
                CsvValues.DataEntityUnit = default;
                CsvValues.DataEntityQualifier = default;
                CsvValues.DataEntityScaleFactor = default;
                CsvValues.DataEntityOffset = default;
                CsvValues.DataEntityMinFullDisplay = default;
                CsvValues.DataEntityMaxFullDisplay = default;

                CsvValues.AlarmIsDisabled = default;
                CsvValues.AlarmIsEventGenerationDisabled = default;
                CsvValues.AlarmUnit = default;
                CsvValues.AlarmSeverities = default;
                CsvValues.AlarmLimits = default;
            }

            return read;
        }

        /// <summary>
        /// Gives the base class the same definition instance whose columns Read configures.
        /// </summary>
        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }

        #endregion
    }
}
