/*
 * Writes Modbus processing-block rows to a CSV file. The caller fills CsvValues, optionally calls
 * WriteHeaderComments once, then calls Write for each row. Write pairs every non-null value with
 * its column definition in the base class's FieldDefinitionToValuesDictionary and hands the row to
 * base.Write. The definition is created here and given to the base writer through GetDefinition.
 */
using System.Globalization;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public class ModbusProcessingBlockCsvWriter : CsvWithDefinitionWriter
    {
        #region Fields

        private readonly ModbusProcessingBlockCsvDefinition m_definition;

        #endregion
        #region Properties

        /// <summary>
        /// Values for the next row; the same instance is reused, so a property that is not
        /// reassigned keeps its value into the following Write.
        /// </summary>
        public ModbusProcessingBlockCsvValues CsvValues { get; private set; }
                
        #endregion

        #region Constructors

        /// <summary>
        /// Creates its own column definition and an empty values object; the separator is a string
        /// here, unlike the reader's char.
        /// </summary>
        public ModbusProcessingBlockCsvWriter( string filePath, string listSeparator, System.Text.Encoding encoding )
            : base( filePath, listSeparator, true, encoding )
        {
            m_definition = new ModbusProcessingBlockCsvDefinition();
            CsvValues = new ModbusProcessingBlockCsvValues();
        }

        #endregion
        #region Properties


        public ModbusProcessingBlockCsvDefinition Definition
        {
            get { return m_definition; }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Emits four name/value comment lines from the header values, each formatted with the
        /// current culture, so the date text depends on the machine's locale.
        /// </summary>
        public void WriteHeaderComments()
        {
            WriteHeaderComment( ch.AlraBex.Lantaria.Properties.Resources.HeaderVersion, CsvValues.HeaderVersion.Value.ToString( CultureInfo.CurrentCulture ) );
            WriteHeaderComment( ch.AlraBex.Lantaria.Properties.Resources.HeaderDate, CsvValues.HeaderDate.Value.ToString( CultureInfo.CurrentCulture ) );
            WriteHeaderComment( ch.AlraBex.Lantaria.Properties.Resources.HeaderLantariaRevision, CsvValues.HeaderRevision.Value.ToString( CultureInfo.CurrentCulture ) );
            WriteHeaderComment( ch.AlraBex.Lantaria.Properties.Resources.HeaderComputer, CsvValues.HeaderComputer.Value.ToString( CultureInfo.CurrentCulture ) );
        }

        public override void Write()
        {
            // Cleared first so each row starts without the values added for the previous row.
            FieldDefinitionToValuesDictionary.Clear();

            // Each column whose value is null is skipped by the helper, so that column gets no
            // entry for this row.
            AddToFieldDefinitionToValuesDictionary( m_definition.ProcessingBlockName, CsvValues.ProcessingBlockName );
            AddToFieldDefinitionToValuesDictionary( m_definition.ProcessingBlockIsDisable, CsvValues.ProcessingBlockIsDisable );
            AddToFieldDefinitionToValuesDictionary( m_definition.ProcessingBlockUpdateRate, CsvValues.ProcessingBlockUpdateRate );
            AddToFieldDefinitionToValuesDictionary( m_definition.ProcessingBlockRequestDataInBlock, CsvValues.ProcessingBlockRequestDataInBlock );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityName, CsvValues.DataEntityName );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityIsDisable, CsvValues.DataEntityIsDisable );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityPhysicalQuantity, CsvValues.DataEntityPhysicalQuantity );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityUnit, CsvValues.DataEntityUnit );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityQualifier, CsvValues.DataEntityQualifier );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityValueMultiplier, CsvValues.DataEntityValueMultiplier );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityValueOffset, CsvValues.DataEntityValueOffset );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityAddress, CsvValues.DataEntityAddress );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityDestinationBitNumber, CsvValues.DataEntityDestinationBitNumber );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityMemorySpace, CsvValues.DataEntityMemorySpace );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityByteOrdering, CsvValues.DataEntityByteOrdering );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityDataType, CsvValues.DataEntityDataType );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityMinFullDisplay, CsvValues.DataEntityMinFullDisplay );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityMaxFullDisplay, CsvValues.DataEntityMaxFullDisplay );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityMeasurementRangeScalingEnabled, CsvValues.DataEntityMeasurementRangeScalingEnabled );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityMeasurementRangeScalingMin, CsvValues.DataEntityMeasurementRangeScalingMin );
            AddToFieldDefinitionToValuesDictionary( m_definition.DataEntityMeasurementRangeScalingMax, CsvValues.DataEntityMeasurementRangeScalingMax );
            AddToFieldDefinitionToValuesDictionary( m_definition.AlarmIsDisabled, CsvValues.AlarmIsDisabled );
            AddToFieldDefinitionToValuesDictionary( m_definition.AlarmIsEventGenerationDisabled, CsvValues.AlarmIsEventGenerationDisabled );
            AddToFieldDefinitionToValuesDictionary( m_definition.AlarmUnit, CsvValues.AlarmUnit );
            AddToFieldDefinitionToValuesDictionary( m_definition.AlarmLimits, CsvValues.AlarmLimits );
            AddToFieldDefinitionToValuesDictionary( m_definition.AlarmSeverities, CsvValues.AlarmSeverities );

            // The base writer turns the filled dictionary into the output line.
            base.Write();
        }

        #endregion

        #region methods

        protected override CsvDefinition GetDefinition()
        {
            return m_definition;
        }

        private void WriteHeaderComment( string name, string value )
        {
            // Name and value are inserted into the resource format string and written as a line of
            // their own.
            WriteLine( string.Format( ch.AlraBex.Lantaria.Properties.Resources.FormatNameValueXML, name, value ) );
        }

        /// <summary>
        /// Adds a column only when a value object exists, converting its Value to text through the
        /// base ToString with the column's system name.
        /// </summary>
        private void AddToFieldDefinitionToValuesDictionary<T>( CsvFieldDefinition csvFieldDefinition, ICsvValue<T> writeValue )
        {
            if ( writeValue != null ) { FieldDefinitionToValuesDictionary.Add( csvFieldDefinition, ToString( csvFieldDefinition.SystemName, writeValue.Value ) ); }
        }

        #endregion
    }
}
