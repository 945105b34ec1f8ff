/*
 * Reads one line of a Modbus processing-block CSV into a ModbusProcessingBlockCsvValues, column by
 * column, against a ModbusProcessingBlockCsvDefinition that it shares with the base reader through
 * GetDefinition. Every TryGetValue result is combined into IsCurrentLineValid, and the base class
 * handles parsing and collects messages in the results collection. The unit, qualifier, display
 * range and alarm unit columns depend on the physical quantity read earlier on the same line, so
 * the definition's column objects are updated before those reads. When the header or the line is
 * invalid, the value properties listed in the reset block are set back to null so no half-read row
 * is exposed.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public class ModbusProcessingBlockCsvReader : CsvWithDefinitionReader
    {
        #region Fields

        /// <summary>
        /// Column definitions for this reader; Read changes the physical quantity and default
        /// values on some of these columns for each line, so their state reflects the last line
        /// read.
        /// </summary>
        private readonly ModbusProcessingBlockCsvDefinition m_definition;

        #endregion

        #region Properties

        /// <summary>
        /// Values of the most recent line; the same instance is overwritten by every Read, so
        /// callers copy what they need before reading the next line.
        /// </summary>
        public ModbusProcessingBlockCsvValues CsvValues { get; private set; }

        public ModbusProcessingBlockCsvDefinition Definition
        {
            get { return m_definition; }
        }

        /// <summary>
        /// True only when the line is valid and at least one of the five alarm columns has a value;
        /// it is assigned only when the base read succeeded.
        /// </summary>
        public bool IsAlarmExisting { get; private set; }

        #endregion
        #region Constructors

        public ModbusProcessingBlockCsvReader( string filePath, char separator, System.Text.Encoding encoding )
            : base( filePath, separator, encoding )
        {
            m_definition = new ModbusProcessingBlockCsvDefinition();
            CsvValues = new ModbusProcessingBlockCsvValues();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Reads the columns in a fixed order and adds messages to results. The return value is
        /// only the base read result; the validity of the line itself is reported through
        /// IsCurrentLineValid.
        /// </summary>
        public override bool Read( ICollection<CsvResultInfo> results )
        {
            bool isHeaderValid = base.Read( results );

            if ( isHeaderValid )
            {
                #region ProcessingBlock

                // Scratch locals reused for several columns; each TryGetValue overwrites them
                // before the value is copied into CsvValues.
                CsvReadValue<string>    readType;
                CsvReadValue<bool>      readActivate;
                CsvReadValue<float>     readValueSingle;
                CsvReadValue<System.TimeSpan> readTimeSpan;

                // Combining with &= keeps the line invalid once any column fails, while later
                // columns are still read, so each faulty cell adds its own result.
                IsCurrentLineValid &= TryGetValue<string>( m_definition.ProcessingBlockName.SystemName, out readType, results );
                CsvValues.ProcessingBlockName = readType;

                IsCurrentLineValid &= TryGetValue<bool>( m_definition.ProcessingBlockIsDisable.SystemName, out readActivate, results );
                CsvValues.ProcessingBlockIsDisable = readActivate;

                IsCurrentLineValid &= TryGetValue<System.TimeSpan>( m_definition.ProcessingBlockUpdateRate.SystemName, out readTimeSpan, results );
                CsvValues.ProcessingBlockUpdateRate = readTimeSpan;

                IsCurrentLineValid &= TryGetValue<bool>( m_definition.ProcessingBlockRequestDataInBlock.SystemName, out readActivate, results );
                CsvValues.ProcessingBlockRequestDataInBlock = readActivate;

                #endregion
                #region DataEntity

                IsCurrentLineValid &= TryGetValue<string>( m_definition.DataEntityName.SystemName, out readType, results );
                CsvValues.DataEntityName = readType;

                IsCurrentLineValid &= TryGetValue<bool>( m_definition.DataEntityIsDisable.SystemName, out readActivate, results );
                CsvValues.DataEntityIsDisable = readActivate;

                //set copy of PhysicalQuantity so the the show unit convert can be set
                IsCurrentLineValid &= TryGetValue( m_definition.DataEntityPhysicalQuantity.SystemName, out CsvReadValue<PhysicalQuantity> readPhysicalQuantity, results );
                CsvValues.DataEntityPhysicalQuantity = readPhysicalQuantity;

                // Unit, qualifier and the display range are interpreted relative to a physical
                // quantity, so they are read only when a quantity value was obtained for this
                // line.
                if ( CsvValues.DataEntityPhysicalQuantity != null )
                {
                    ((UnitCsvColumnDefinition)m_definition.DataEntityUnit.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    IsCurrentLineValid &= TryGetValue( m_definition.DataEntityUnit.SystemName, out CsvReadValue<Unit> readUnit, results );
                    CsvValues.DataEntityUnit = readUnit;

                    ((QualifierCsvColumnDefinition)m_definition.DataEntityQualifier.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;

                    IsCurrentLineValid &= TryGetValue( m_definition.DataEntityQualifier.SystemName, out CsvReadValue<RectifierFamily> readProcessingForDisplay, results );
                    CsvValues.DataEntityQualifier = readProcessingForDisplay;

                    m_definition.DataEntityMinFullDisplay.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    // The default minimum is rebuilt for each line as 0 in the current quantity's
                    // default unit, because the default unit changes with the quantity.
                    m_definition.DataEntityMinFullDisplay.SetDefaultValue( new PhysicalValue( 0, CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit, true ) );
                    IsCurrentLineValid &= TryGetValue( m_definition.DataEntityMinFullDisplay.SystemName, out CsvReadValue<PhysicalValue> readMinimumValue, results );
                    CsvValues.DataEntityMinFullDisplay = readMinimumValue;

                    m_definition.DataEntityMaxFullDisplay.PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;
                    // Same for the maximum with 1, so the two defaults form a 0 to 1 range in the
                    // quantity's default unit.
                    m_definition.DataEntityMaxFullDisplay.SetDefaultValue( new PhysicalValue( 1, CsvValues.DataEntityPhysicalQuantity.Value.DefaultUnit, true ) );
                    IsCurrentLineValid &= TryGetValue( m_definition.DataEntityMaxFullDisplay.SystemName, out CsvReadValue<PhysicalValue> readMaximumValue, results );
                    CsvValues.DataEntityMaxFullDisplay = readMaximumValue;
                }

                IsCurrentLineValid &= TryGetValue( m_definition.DataEntityValueMultiplier.SystemName, out readValueSingle, results );
                CsvValues.DataEntityValueMultiplier = readValueSingle;

                IsCurrentLineValid &= TryGetValue( m_definition.DataEntityValueOffset.SystemName, out readValueSingle, results );
                CsvValues.DataEntityValueOffset = readValueSingle;

                IsCurrentLineValid &= TryGetValue<ByteOrder>( m_definition.DataEntityByteOrdering.SystemName, out CsvReadValue<ByteOrder> readByteOrder, results );
                CsvValues.DataEntityByteOrdering = readByteOrder;

                // Data type and bit number are both read before the cross-checks below, which need
                // both values.
                IsCurrentLineValid &= TryGetValue<ModbusType>( m_definition.DataEntityDataType.SystemName, out CsvReadValue<ModbusType> readType2, results );
                IsCurrentLineValid &= TryGetValue<byte>( m_definition.DataEntityDestinationBitNumber.SystemName, out CsvReadValue<byte> readTyp3, results );

                // A bit number is allowed only for the Bit type: for example, a non-Bit type with
                // bit number 3 adds ErrBitNumberNotPossible and fails the line.
                if ( ( readType2.Value != ModbusType.Bit ) && ( readTyp3.IsValuePresent ))
                {
                    results.Add( new CsvResultInfo( Csv.CsvResource.BitNumberFilled, Result.Error, ch.AlraBex.Lantaria.Properties.Resources.ErrBitNumberNotPossible, CurrentLineNumber ) );
                    // Set directly rather than with &=, since this failure does not come from a
                    // TryGetValue result.
                    IsCurrentLineValid = false;
                }

                // For the Bit type, a bit number that is present and non-zero is rejected: an
                // empty cell or 0 passes, and 5 adds ErrBitFilled and fails the line.
                if ( ( readType2.Value == ModbusType.Bit ) && (( readTyp3.IsValuePresent ) && ( readTyp3.Value != 0 )) )
                {
                    results.Add( new CsvResultInfo( Csv.CsvResource.DataTypeBit, Result.Error, ch.AlraBex.Lantaria.Properties.Resources.ErrBitFilled, CurrentLineNumber ) );
                    IsCurrentLineValid = false;
                }



                CsvValues.DataEntityDataType = readType2;
                CsvValues.DataEntityDestinationBitNumber = readTyp3;

                IsCurrentLineValid &= TryGetValue( m_definition.DataEntityAddress.SystemName, out CsvReadValue<long> readAdressOffset, results );
                CsvValues.DataEntityAddress = readAdressOffset;

                IsCurrentLineValid &= TryGetValue<ModbusMemorySpace>( m_definition.DataEntityMemorySpace.SystemName, out CsvReadValue<ModbusMemorySpace> readMemorySpace, results );
                CsvValues.DataEntityMemorySpace = readMemorySpace;

                IsCurrentLineValid &= TryGetValue<bool>( m_definition.DataEntityMeasurementRangeScalingEnabled.SystemName, out readActivate, results );
                CsvValues.DataEntityMeasurementRangeScalingEnabled = readActivate;

                IsCurrentLineValid &= TryGetValue<float>( m_definition.DataEntityMeasurementRangeScalingMin.SystemName, out readValueSingle, results );
                CsvValues.DataEntityMeasurementRangeScalingMin = readValueSingle;

                IsCurrentLineValid &= TryGetValue<float>( m_definition.DataEntityMeasurementRangeScalingMax.SystemName, out readValueSingle, results );
                CsvValues.DataEntityMeasurementRangeScalingMax = readValueSingle;

                #endregion
                #region Alarm

                IsCurrentLineValid &= TryGetValue<bool>( m_definition.AlarmIsDisabled.SystemName, out readActivate, results );
                CsvValues.AlarmIsDisabled = readActivate;

                IsCurrentLineValid &= TryGetValue( m_definition.AlarmIsEventGenerationDisabled.SystemName, out CsvReadValue<bool> readIsEventGenerationDisabled, results );
                CsvValues.AlarmIsEventGenerationDisabled = readIsEventGenerationDisabled;

                //set copy of PhysicalQuantity so the the show unit convert can be set
                if ( CsvValues.DataEntityPhysicalQuantity != null )
                {
                    ((UnitCsvColumnDefinition)m_definition.AlarmUnit.ColumnDefinition).PhysicalQuantity = CsvValues.DataEntityPhysicalQuantity.Value;

                    // The alarm unit is parsed against the same quantity as the data entity unit,
                    // so it is read only when a quantity was obtained.
                    IsCurrentLineValid &= TryGetValue<Unit>( m_definition.AlarmUnit.SystemName, out CsvReadValue<Unit> readAlarmUnit, results );
                    CsvValues.AlarmUnit = readAlarmUnit;
                }

                // Severities and limits are each read from a single cell as an array.
                IsCurrentLineValid &= TryGetValue<SeverityLevel[]>( m_definition.AlarmSeverities.SystemName, out CsvReadValue<SeverityLevel[]> readAlarmSeverity, results );
                CsvValues.AlarmSeverities = readAlarmSeverity;

                IsCurrentLineValid &= TryGetValue<float[]>( m_definition.AlarmLimits.SystemName, out CsvReadValue<float[]> readAlarmLimits, results );
                CsvValues.AlarmLimits = readAlarmLimits;

                // Example: a valid line with only the alarm limits cell filled gives true; a valid
                // line with all five alarm cells empty, or any invalid line, gives false.
                IsAlarmExisting = IsCurrentLineValid && ( ( CsvValues.AlarmIsDisabled.IsValuePresent ) || ( CsvValues.AlarmIsEventGenerationDisabled.IsValuePresent ) || ( CsvValues.AlarmUnit.IsValuePresent ) || ( CsvValues.AlarmSeverities.IsValuePresent ) || ( CsvValues.AlarmLimits.IsValuePresent ) );

                #endregion
            }

            // On a failed header or line, the listed values are nulled so that callers cannot pick
            // up a partly read row; the writer treats a null value as a column to leave out.
            if ( ( isHeaderValid == false || IsCurrentLineValid == false ) )
            {
                #region Processing Block
                CsvValues.ProcessingBlockName = null;
                CsvValues.ProcessingBlockIsDisable = null;
                CsvValues.ProcessingBlockUpdateRate = null;
                CsvValues.ProcessingBlockRequestDataInBlock = null;

                CsvValues.DataEntityName = null;
                CsvValues.DataEntityIsDisable = null;
                CsvValues.DataEntityPhysicalQuantity = null;
                CsvValues.DataEntityUnit = null;
                CsvValues.DataEntityMinFullDisplay = null;
                CsvValues.DataEntityMaxFullDisplay = null;
                CsvValues.DataEntityValueMultiplier = null;
                CsvValues.DataEntityValueOffset = null;
                CsvValues.DataEntityByteOrdering = null;
                CsvValues.DataEntityDataType = null;
                CsvValues.DataEntityAddress = null;
                CsvValues.DataEntityMemorySpace = null;
                CsvValues.DataEntityMeasurementRangeScalingEnabled = null;
                CsvValues.DataEntityMeasurementRangeScalingMin = null;
                CsvValues.DataEntityMeasurementRangeScalingMax = null;

                CsvValues.AlarmIsDisabled = null;
                CsvValues.AlarmIsEventGenerationDisabled = null;

                CsvValues.AlarmUnit = null;
                CsvValues.AlarmSeverities = null;
                CsvValues.AlarmLimits = null;
                #endregion
            }


            return isHeaderValid;
        }

        /// <summary>
        /// Returns the same definition instance the reader uses, so the base class works with the
        /// columns that Read adjusts for each line.
        /// </summary>
        protected override CsvDefinition GetDefinition()
        {
            return m_definition;
        }
        #endregion

    }
}
