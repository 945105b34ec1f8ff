using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    /// <summary>
    /// CSV reader for measurement configuration.
    /// </summary>
    public class CsvGatewayConfigurationCsvReader : CsvWithDefinitionReader
    {
        #region Fields

        //Definition and values objects are suffixed a second time by an s.
        private readonly CsvGatewayConfigurationCsvDefinition _definition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <value>The values.</value>
        public CsvGatewayConfigurationCsvValues CsvValues { get; }

        /// <summary>
        /// Gets the CSV definition.
        /// </summary>
        public CsvGatewayConfigurationCsvDefinition Definition => _definition;

        /// <summary>
        /// Gets a value indicating whether the fixed limits alarm line in the file is a valid one containing each a valid value to populate.
        /// </summary>
        public bool IsFixedLimitsAlarmExisting { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the acceptance region alarm line in the file is a valid one containing each a valid value to populate.
        /// </summary>
        public bool IsAcceptanceRegionAlarmExisting { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvGatewayConfigurationCsvReader"/> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="separator">The separator.</param>
        /// <param name="encoding">The encoding.</param>
        public CsvGatewayConfigurationCsvReader(String filePath, Char separator, Encoding encoding) : base(filePath, separator, encoding)
        {
      // The definition is created per reader and its column physical quantities are changed while
      // each line is read, so it must not be shared between readers.
      _definition = new CsvGatewayConfigurationCsvDefinition();
      // One values object is reused for every line, and each field is overwritten on the next
      // read, so callers must copy what they need before reading again.
      CsvValues = new CsvGatewayConfigurationCsvValues();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads one line of the file.
        /// </summary>
        /// <param name="results">The results of the read is stored if it is not null.</param>
        /// <returns>True if the end of file is not reached, false otherwise.</returns>
        public override Boolean Read(ICollection<CsvResultInfo> results)
        {
            // The base read fills the raw columns and sets IsCurrentLineValid; every TryGetValue
            // below can only clear that flag, never set it back.
            Boolean lineRead = base.Read(results);
            if (lineRead)
            {
                //CSV line is not empty
                ReadProcessingBlock(results);
                // The data entity is read before both alarms because they take the physical
                // quantity parsed here to pick their unit and value columns.
                ReadDataEntity(results);
                ReadFixedLimitsAlarm(results);
                ReadAcceptanceRegionAlarm(results);
            }

            // After end of file or an invalid line every group is reset to null, so a caller never
            // sees half-parsed values from a failed line or values left over from an earlier one.
            if ((!lineRead) || (!IsCurrentLineValid))
            {
                ClearProcessingBlockValues();
                ClearDataEntityValues();
                ClearFixedLimitsAlarmValues();
                ClearAcceptanceRegionAlarmValues();
            }

            return lineRead;
        }

        /// <summary>
        /// Gets the CSV configuration definition.
        /// </summary>
        /// <returns>The CSV configuration definition.</returns>
        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }

        /// <summary>
        /// Read the content of the CSV for processing block containing data.
        /// </summary>
        /// <param name="results">Store results if not null.</param>
        private void ReadProcessingBlock(ICollection<CsvResultInfo> results)
        {
            //Read name (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.ProcessingBlockName.SystemName, out CsvReadValue<String> csvReadValueString, results);
            // On failure TryGetValue still yields a value that is stored, which lets later checks
            // such as IsValuePresent run before the line is cleared.
            CsvValues.ProcessingBlockName = csvReadValueString;

            //Read isDisable (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.ProcessingBlockIsDisable.SystemName, out CsvReadValue<Boolean> csvReadValueBoolean, results);
            CsvValues.ProcessingBlockIsDisable = csvReadValueBoolean;
        }

        /// <summary>
        /// Clears the processing block values.
        /// </summary>
        private void ClearProcessingBlockValues()
        {
            CsvValues.ProcessingBlockName = null;
            CsvValues.ProcessingBlockIsDisable = null;
        }

        /// <summary>
        /// Read the content of the CSV for data entity containing data.
        /// </summary>
        /// <param name="results">Store results if not null.</param>
        private void ReadDataEntity(ICollection<CsvResultInfo> results)
        {
            //Read type(mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityType.SystemName, out CsvReadValue<CsvGatewayDataEntityType> csvReadValueDataEntityType, results);
            CsvValues.DataEntityType = csvReadValueDataEntityType;

            //Read name (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityName.SystemName, out CsvReadValue<String> csvReadValueString, results);
            CsvValues.DataEntityName = csvReadValueString;

            //Read isDisable (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityIsDisable.SystemName, out CsvReadValue<Boolean> csvReadValueBoolean, results);
            CsvValues.DataEntityIsDisable = csvReadValueBoolean;

            //Read physicalQuantity (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityPhysicalQuantity.SystemName, out CsvReadValue<PhysicalQuantity> csvReadValuePhysicalQuantity, results);
            CsvValues.DataEntityPhysicalQuantity = csvReadValuePhysicalQuantity;

            //Read amplitudechannel name (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityAmplitudeColumnName.SystemName, out CsvReadValue<String> csvReadValueString2, results);
            CsvValues.DataEntityAmplitudeColumnName = csvReadValueString2;

            //Read phasechannel name (optional)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityPhaseColumnName.SystemName, out CsvReadValue<String> csvReadValueString3, results);
            CsvValues.DataEntityPhaseColumnName = csvReadValueString3;

            //Read qualitychannel name (optional)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityQualityColumnName.SystemName, out CsvReadValue<String> csvReadValueString4, results);
            CsvValues.DataEntityQualityColumnName = csvReadValueString4;

            //Read speedchannel name (optional)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntitySpeedColumnName.SystemName, out CsvReadValue<String> csvReadValueString5, results);
            CsvValues.DataEntitySpeedColumnName = csvReadValueString5;

            //Set speed unit physical quantity
            ((UnitCsvColumnDefinition)_definition.DataEntitySpeedUnit.ColumnDefinition).PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.RotationSpeed;

            //Read speed unit (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntitySpeedUnit.SystemName, out CsvReadValue<Unit> csvReadValueUnit, results);
            CsvValues.DataEntitySpeedUnit = csvReadValueUnit;

            //Set phase qualifier physical quantity
            ((QualifierCsvColumnDefinition)_definition.DataEntityPhaseQualifier.ColumnDefinition).PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Phase;

            //Read phase qualifier (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.DataEntityPhaseQualifier.SystemName, out CsvReadValue<RectifierFamily> csvReadValueRectifiers, results);
            CsvValues.DataEntityPhaseQualifier = csvReadValueRectifiers;

            // The unit, qualifier and display range depend on the physical quantity, so when its
            // column failed to parse they are not read and keep the values from before.
            if (CsvValues.DataEntityPhysicalQuantity != null)
            {
                //Set dataEntity unit physical quantity
                ((UnitCsvColumnDefinition)_definition.DataEntityUnit.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;

                //Read dataEntity unit (mandatory)
                IsCurrentLineValid &= TryGetValue(_definition.DataEntityUnit.SystemName, out csvReadValueUnit, results);
                CsvValues.DataEntityUnit = csvReadValueUnit;

                //Set dataEntity qualifier physical quantity
                ((QualifierCsvColumnDefinition)_definition.DataEntityQualifier.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                
                //Read dataEntity qualifier (mandatory)
                IsCurrentLineValid &= TryGetValue(_definition.DataEntityQualifier.SystemName, out csvReadValueRectifiers, results);
                CsvValues.DataEntityQualifier = csvReadValueRectifiers;

                //Set min full display physical quantity
                _definition.DataEntityMinFullDisplay.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                // The default of 0 is in the quantity's default unit and replaces any default set
                // for an earlier line, so an empty cell gives 0 in that line's unit.
                _definition.DataEntityMinFullDisplay.SetDefaultValue(new PhysicalValue(0,
                                                                                           CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit,
                                                                                           true));

                //Read minFullDisplay (mandatory)
                IsCurrentLineValid &= TryGetValue(_definition.DataEntityMinFullDisplay.SystemName, out CsvReadValue<PhysicalValue> csvReadValuePhysicalValue, results);
                CsvValues.DataEntityMinFullDisplay = csvReadValuePhysicalValue;

                //Set max physical quantity
                _definition.DataEntityMaxFullDisplay.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                // An empty max cell defaults to 1 in the quantity's default unit, so the default
                // display range is 0 to 1 in that unit.
                _definition.DataEntityMaxFullDisplay.SetDefaultValue(new PhysicalValue(1,
                                                                                           CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit,
                                                                                           true));

                //Read maxFullDisplay (mandatory)
                IsCurrentLineValid &= TryGetValue(_definition.DataEntityMaxFullDisplay.SystemName, out csvReadValuePhysicalValue, results);
                CsvValues.DataEntityMaxFullDisplay = csvReadValuePhysicalValue;
            }
            
          }

        /// <summary>
        /// Clears the data entity values.
        /// </summary>
        private void ClearDataEntityValues()
        {
            CsvValues.DataEntityType = null;
            CsvValues.DataEntityName = null;
            CsvValues.DataEntityIsDisable = null;
            CsvValues.DataEntityPhysicalQuantity = null;
            CsvValues.DataEntityAmplitudeColumnName = null;
            CsvValues.DataEntityPhaseColumnName = null;
            CsvValues.DataEntityQualityColumnName = null;
            CsvValues.DataEntitySpeedColumnName = null;
            CsvValues.DataEntitySpeedUnit = null;
            CsvValues.DataEntityUnit = null;
            CsvValues.DataEntityQualifier = null;
            CsvValues.DataEntityPhaseQualifier = null;
            CsvValues.DataEntityMinFullDisplay = null;
            CsvValues.DataEntityMaxFullDisplay = null;
        }

        /// <summary>
        /// Read the content of the CSV for fixed limits alarm blocks containing data.
        /// </summary>
        /// <param name="results">Store results if not null.</param>
        private void ReadFixedLimitsAlarm(ICollection<CsvResultInfo> results)
        {
            //Read isDisabled (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.FixedLimitsAlarmIsDisabled.SystemName, out CsvReadValue<Boolean> csvReadValueBoolean, results);
            // The same local is reused for the second boolean; each result is stored before it is
            // overwritten.
            CsvValues.FixedLimitsAlarmIsDisabled = csvReadValueBoolean;

            //Read isEventGenerationDisabled (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.FixedLimitsAlarmIsEventGenerationDisabled.SystemName, out csvReadValueBoolean, results);
            CsvValues.FixedLimitsAlarmIsEventGenerationDisabled = csvReadValueBoolean;

            // Without a parsed physical quantity the alarm unit is not read, and
            // FixedLimitsAlarmUnit keeps whatever it held before.
            if (CsvValues.DataEntityPhysicalQuantity != null)
            {
                //Set unit physical quantity
                ((UnitCsvColumnDefinition)_definition.FixedLimitsAlarmUnit.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;

                //Read physical quantities (mandatory)
                IsCurrentLineValid &= TryGetValue(_definition.FixedLimitsAlarmUnit.SystemName, out CsvReadValue<Unit> csvReadValueUnit, results);
                CsvValues.FixedLimitsAlarmUnit = csvReadValueUnit;
            }

            //Read severities (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.FixedLimitsAlarmSeverities.SystemName, out CsvReadValue<SeverityLevel[]> csvReadValueSeverityLevels, results);
            // Severities and limits are parsed as arrays from single cells; this reader does not
            // check that their lengths match.
            CsvValues.FixedLimitsAlarmSeverities = csvReadValueSeverityLevels;

            //Read limits (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.FixedLimitsAlarmLimits.SystemName, out CsvReadValue<Single[]> csvReadValueSingles, results);
            CsvValues.FixedLimitsAlarmLimits = csvReadValueSingles;

            //The alarm exists if the line is valid and any of its fields holds a value.
            IsFixedLimitsAlarmExisting = IsCurrentLineValid && (CsvValues.FixedLimitsAlarmIsDisabled.IsValuePresent ||
                                                                CsvValues.FixedLimitsAlarmIsEventGenerationDisabled.IsValuePresent || 
                                                                CsvValues.FixedLimitsAlarmUnit.IsValuePresent ||
                                                                CsvValues.FixedLimitsAlarmSeverities.IsValuePresent ||
                                                                CsvValues.FixedLimitsAlarmLimits.IsValuePresent);
        }

        /// <summary>
        /// Clears the fixed limits alarm values.
        /// </summary>
        private void ClearFixedLimitsAlarmValues()
        {
            CsvValues.FixedLimitsAlarmIsDisabled = null;
            CsvValues.FixedLimitsAlarmIsEventGenerationDisabled = null;
            CsvValues.FixedLimitsAlarmUnit = null;
            CsvValues.FixedLimitsAlarmSeverities = null;
            CsvValues.FixedLimitsAlarmLimits = null;
        }

        /// <summary>
        /// Read the content of the CSV for acceptance region alarm blocks containing data.
        /// </summary>
        /// <param name="results">Store results if not null.</param>
        private void ReadAcceptanceRegionAlarm(ICollection<CsvResultInfo> results)
        {
            //Read isDisabled (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmIsDisabled.SystemName, out CsvReadValue<Boolean> csvReadValueBoolean, results);
            CsvValues.AcceptanceRegionAlarmIsDisabled = csvReadValueBoolean;

            //Read isEventGenerationDisabled (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmIsEventGenerationDisabled.SystemName, out csvReadValueBoolean, results);
            CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled = csvReadValueBoolean;

            // This is declared outside the branch because the phase reads below reuse it whether
            // or not the amplitude columns were read.
            CsvReadValue<PhysicalValue> csvReadValuePhysicalValue;
            // The amplitude limits are in the data entity's physical quantity, so they are only
            // read once that quantity has been parsed.
            if (CsvValues.DataEntityPhysicalQuantity != null)
            {
                //Read minAmplitude (mandatory)
                _definition.AcceptanceRegionAlarmMinAmplitude.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmMinAmplitude.SystemName, out csvReadValuePhysicalValue, results);
                CsvValues.AcceptanceRegionAlarmMinAmplitude = csvReadValuePhysicalValue;

                //Read maxAmplitude (mandatory)
                _definition.AcceptanceRegionAlarmMaxAmplitude.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmMaxAmplitude.SystemName, out csvReadValuePhysicalValue , results);
                CsvValues.AcceptanceRegionAlarmMaxAmplitude = csvReadValuePhysicalValue;
            }

            //Read minPhase (mandatory)
            _definition.AcceptanceRegionAlarmMinPhase.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Phase;
            IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmMinPhase.SystemName, out csvReadValuePhysicalValue, results);
            CsvValues.AcceptanceRegionAlarmMinPhase = csvReadValuePhysicalValue;
            //Read maxPhase (mandatory)
            _definition.AcceptanceRegionAlarmMaxPhase.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Phase;
            IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmMaxPhase.SystemName, out csvReadValuePhysicalValue, results);
            CsvValues.AcceptanceRegionAlarmMaxPhase = csvReadValuePhysicalValue;

            //Read insideSeverity (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmInsideSeverity.SystemName, out CsvReadValue<SeverityLevel> csvReadValueSeverityLevel, results);
            CsvValues.AcceptanceRegionAlarmInsideSeverity = csvReadValueSeverityLevel;

            //Read outsideSeverity (mandatory)
            IsCurrentLineValid &= TryGetValue(_definition.AcceptanceRegionAlarmOutsideSeverity.SystemName, out csvReadValueSeverityLevel, results);
            CsvValues.AcceptanceRegionAlarmOutsideSeverity = csvReadValueSeverityLevel;

            //The alarm exists if the line is valid and any of its fields holds a value.
            IsAcceptanceRegionAlarmExisting = IsCurrentLineValid && (CsvValues.AcceptanceRegionAlarmIsDisabled.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmMinAmplitude.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmMaxAmplitude.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmMinPhase.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmMaxPhase.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmInsideSeverity.IsValuePresent ||
                                                                     CsvValues.AcceptanceRegionAlarmOutsideSeverity.IsValuePresent);
        }

        /// <summary>
        /// Clears the acceptance region alarm values.
        /// </summary>
        private void ClearAcceptanceRegionAlarmValues()
        {
            CsvValues.AcceptanceRegionAlarmIsDisabled = null;
            CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled = null;
            CsvValues.AcceptanceRegionAlarmMinAmplitude = null;
            CsvValues.AcceptanceRegionAlarmMaxAmplitude = null;
            CsvValues.AcceptanceRegionAlarmMinPhase = null;
            CsvValues.AcceptanceRegionAlarmMaxPhase = null;
            CsvValues.AcceptanceRegionAlarmInsideSeverity = null;
            CsvValues.AcceptanceRegionAlarmOutsideSeverity = null;
        }
        #endregion
    }
}
