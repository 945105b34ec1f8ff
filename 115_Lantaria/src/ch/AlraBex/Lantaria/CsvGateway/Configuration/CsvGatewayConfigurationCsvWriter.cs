/*
 * Writes the gateway configuration as CSV with quoted strings. WriteHeaderComments emits "## name
 * = value" lines from the header values. Write builds a map from each field definition to its
 * formatted value and hands it to the base writer. CsvValues is one reused instance, so a row is
 * produced by setting its properties and then calling Write, which reads them at that moment.
 */
using System.Globalization;
using ch.AlraBex.Lantaria.Csv;
using System.Text;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGatewayConfigurationCsvWriter : CsvWithDefinitionWriter
    {
        /// <summary>
        /// Created once per writer; Definition and GetDefinition both return this instance, so the
        /// keys used in Write are the base writer's own field definitions.
        /// </summary>
        private readonly CsvGatewayConfigurationCsvDefinition _definition;

        public CsvGatewayConfigurationCsvValues CsvValues { get; }

        /// <summary>
        /// useQuoteForStrings is fixed to true, so string values are always quoted.
        /// </summary>
        public CsvGatewayConfigurationCsvWriter(string filePath, string listSeparator, Encoding encoding) : base(filePath, listSeparator, useQuoteForStrings: true, encoding: encoding)
        {
            _definition = new CsvGatewayConfigurationCsvDefinition();
            CsvValues = new CsvGatewayConfigurationCsvValues();
        }

        public CsvGatewayConfigurationCsvDefinition Definition
        {
            get { return _definition; }
        }

        /// <summary>
        /// Values are formatted with the current culture, so dates and numbers in the header follow
        /// the machine's locale; a null header value throws NullReferenceException here.
        /// </summary>
        public void WriteHeaderComments()
        {            
            WriteHeaderComment(BusCsvWrapperConstants.HeaderVersion, CsvValues.HeaderVersion.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment(BusCsvWrapperConstants.HeaderDate, CsvValues.HeaderDate.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment(BusCsvWrapperConstants.HeaderRevision, CsvValues.HeaderRevision.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment(BusCsvWrapperConstants.HeaderComputer, CsvValues.HeaderComputer.Value.ToString(CultureInfo.CurrentCulture));
        }

        public override void Write()
        {
            // Cleared first so values from the previous row, including fields now left null, do
            // not carry over into this row.
            FieldDefinitionToValuesDictionary.Clear();            

            AddToFieldDefinitionToValuesDictionary(_definition.ProcessingBlockName, CsvValues.ProcessingBlockName);
            AddToFieldDefinitionToValuesDictionary(_definition.ProcessingBlockIsDisable, CsvValues.ProcessingBlockIsDisable);

            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityType, CsvValues.DataEntityType);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityName, CsvValues.DataEntityName);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityIsDisable, CsvValues.DataEntityIsDisable);

            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityAmplitudeColumnName, CsvValues.DataEntityAmplitudeColumnName);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityPhaseColumnName, CsvValues.DataEntityPhaseColumnName);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityQualityColumnName, CsvValues.DataEntityQualityColumnName);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntitySpeedColumnName, CsvValues.DataEntitySpeedColumnName);
            
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntitySpeedUnit, CsvValues.DataEntitySpeedUnit);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityPhysicalQuantity, CsvValues.DataEntityPhysicalQuantity);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityUnit, CsvValues.DataEntityUnit);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityQualifier, CsvValues.DataEntityQualifier);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityPhaseQualifier, CsvValues.DataEntityPhaseQualifier);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityMinFullDisplay, CsvValues.DataEntityMinFullDisplay);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityMaxFullDisplay, CsvValues.DataEntityMaxFullDisplay);

            AddToFieldDefinitionToValuesDictionary(_definition.FixedLimitsAlarmIsDisabled, CsvValues.FixedLimitsAlarmIsDisabled);
            AddToFieldDefinitionToValuesDictionary(_definition.FixedLimitsAlarmIsEventGenerationDisabled, CsvValues.FixedLimitsAlarmIsEventGenerationDisabled);
            AddToFieldDefinitionToValuesDictionary(_definition.FixedLimitsAlarmUnit, CsvValues.FixedLimitsAlarmUnit);
            AddToFieldDefinitionToValuesDictionary(_definition.FixedLimitsAlarmLimits, CsvValues.FixedLimitsAlarmLimits);
            AddToFieldDefinitionToValuesDictionary(_definition.FixedLimitsAlarmSeverities, CsvValues.FixedLimitsAlarmSeverities);

            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmIsDisabled, CsvValues.AcceptanceRegionAlarmIsDisabled);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmIsEventGenerationDisabled, CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmMinAmplitude, CsvValues.AcceptanceRegionAlarmMinAmplitude);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmMaxAmplitude, CsvValues.AcceptanceRegionAlarmMaxAmplitude);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmMinPhase, CsvValues.AcceptanceRegionAlarmMinPhase);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmMaxPhase, CsvValues.AcceptanceRegionAlarmMaxPhase);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmInsideSeverity, CsvValues.AcceptanceRegionAlarmInsideSeverity);
            AddToFieldDefinitionToValuesDictionary(_definition.AcceptanceRegionAlarmOutsideSeverity, CsvValues.AcceptanceRegionAlarmOutsideSeverity);

            // The base writer emits the row from the map just built.
            base.Write();
        }

        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }

        private void WriteHeaderComment(string name, string value)
        {
            // For example, a name X with value 3 gives the line "## X = 3".
            WriteLine("## " + name + " = " + value);
        }

        /// <summary>
        /// The value is formatted through the base ToString, keyed by the field's SystemName. A
        /// null ICsvValue skips the field, while a non-null one whose Value is null is still passed
        /// to ToString.
        /// </summary>
        private void AddToFieldDefinitionToValuesDictionary<T>(CsvFieldDefinition csvFieldDefinition, ICsvValue<T> writeValue)
        {
            if (writeValue != null)
            {
                FieldDefinitionToValuesDictionary.Add(csvFieldDefinition, ToString(csvFieldDefinition.SystemName, writeValue.Value));
            }
        }
    }
}
