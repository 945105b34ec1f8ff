/*
 * Writes processing-block configuration as CSV. The caller fills CsvValues and calls
 * WriteHeaderComments for the header lines. It then sets the values for each row and calls Write,
 * which rebuilds the map from field definitions to text and passes it to the base writer. Lines
 * appear in the order of these calls. CsvValues is a single object, so a value not reset carries
 * over to the next row.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;
using System.Globalization;
using System.Text;
using Helper = ch.AlraBex.Lantaria.Opc.Common.OpcClientHelper;
using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
    public class OpcUaProcessingBlockCsvWriter : CsvWithDefinitionWriter
    {
        /// <summary>
        /// Created once per writer; GetDefinition and Definition both return this instance, so the
        /// caller and the base writer use the same set of fields.
        /// </summary>
        private readonly OpcUaProcessingBlockCsvDefinition _definition;

        public OpcUaProcessingBlockCsvValues CsvValues { get; }

        public OpcUaProcessingBlockCsvWriter(string filePath, string listSeparator, Encoding encoding) : base(filePath, listSeparator, true, encoding)
        {
            _definition = new OpcUaProcessingBlockCsvDefinition();
            CsvValues = new OpcUaProcessingBlockCsvValues();
        }

        public OpcUaProcessingBlockCsvDefinition Definition => _definition;

        public void WriteHeaderComments()
        {
            // Each value is formatted with the current culture, so dates and numbers in the header
            // follow the machine's locale.
            WriteHeaderComment(Helper.ProcessingBlockCsvHeaderVersion, CsvValues.HeaderVersion.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment(Helper.ProcessingBlockCsvHeaderDate, CsvValues.HeaderDate.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment(Helper.ProcessingBlockCsvHeaderRevIteration, CsvValues.HeaderRevision.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment(Helper.ProcessingBlockCsvHeaderComputer, CsvValues.HeaderComputer.Value.ToString(CultureInfo.CurrentCulture));
        }

        public override void Write()
        {
            // Cleared so the entries of the previous row are not kept or added a second time.
            FieldDefinitionToValuesDictionary.Clear();

            AddToFieldDefinitionToValuesDictionary(_definition.ProcessingBlockName, CsvValues.ProcessingBlockName);
            AddToFieldDefinitionToValuesDictionary(_definition.ProcessingBlockIsDisable, CsvValues.ProcessingBlockIsDisable);
            AddToFieldDefinitionToValuesDictionary(_definition.ProcessingBlockPublishingInterval, CsvValues.ProcessingBlockPublishingInterval);
            AddToFieldDefinitionToValuesDictionary(_definition.ProcessingBlockTimestamping, CsvValues.ProcessingBlockTimestamping);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityName, CsvValues.DataEntityName);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityIsDisable, CsvValues.DataEntityIsDisable);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityOpcUaNode, CsvValues.DataEntityOpcNode);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityPhysicalQuantity, CsvValues.DataEntityPhysicalQuantity);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityUnit, CsvValues.DataEntityUnit);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityQualifier, CsvValues.DataEntityQualifier);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityScaleFactor, CsvValues.DataEntityScaleFactor);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityOffset, CsvValues.DataEntityOffset);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityMinFullDisplay, CsvValues.DataEntityMinFullDisplay);
            AddToFieldDefinitionToValuesDictionary(_definition.DataEntityMaxFullDisplay, CsvValues.DataEntityMaxFullDisplay);
            AddToFieldDefinitionToValuesDictionary(_definition.AlarmIsDisabled, CsvValues.AlarmIsDisabled);
            AddToFieldDefinitionToValuesDictionary(_definition.AlarmIsEventGenerationDisabled, CsvValues.AlarmIsEventGenerationDisabled);
            AddToFieldDefinitionToValuesDictionary(_definition.AlarmUnit, CsvValues.AlarmUnit);
            AddToFieldDefinitionToValuesDictionary(_definition.AlarmLimits, CsvValues.AlarmLimits);
            AddToFieldDefinitionToValuesDictionary(_definition.AlarmSeverities, CsvValues.AlarmSeverities);

            base.Write();
        }

        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }

        private void WriteHeaderComment(string name, string value)
        {
            // Builds each header line as SharpDeclaration, the name, Colon, then the value.
            WriteLine(CsvWriter.SharpDeclaration + name + CsvWriter.Colon + value);
        }



        /// <summary>
        /// Skips only a null value holder; a holder whose Value is null or default is still
        /// converted, using the field's SystemName together with the value.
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
