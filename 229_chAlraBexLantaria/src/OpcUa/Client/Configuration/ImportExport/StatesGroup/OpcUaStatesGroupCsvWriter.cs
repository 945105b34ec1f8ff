/*
 * Writes states-group CSV files. Callers fill CsvValues, then call WriteHeaderComments for the
 * comment header and Write for a row. Write maps each non-null value onto its definition field,
 * and the base writer then emits the row.
 */
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup
{
    public class OpcUaStatesGroupCsvWriter : CsvWithDefinitionWriter
    {
        public OpcUaStatesGroupCsvValues CsvValues { get; }
        private readonly OpcUaStatesGroupCsvDefinition _definition;

        public OpcUaStatesGroupCsvWriter(string filePath, string listSeparator, System.Text.Encoding encoding)
            : base(filePath, listSeparator, true, encoding)
        {
            _definition = new OpcUaStatesGroupCsvDefinition();
            CsvValues = new OpcUaStatesGroupCsvValues();
        }

        public OpcUaStatesGroupCsvDefinition Definition => _definition;

        /// <summary>
        /// Writes four lines of the form "# name = value" in computer, date, revision, version
        /// order, formatted with the current culture. All four header properties must be assigned
        /// first, or the call throws.
        /// </summary>
        public void WriteHeaderComments()
        {
            WriteHeaderComment(Resources.CsvNames.ComputerColumnName, CsvValues.HeaderComputer.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
            WriteHeaderComment(Resources.CsvNames.DateColumnName, CsvValues.HeaderDate.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
            WriteHeaderComment(Resources.CsvNames.RevisionColumnName, CsvValues.HeaderRevision.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
            WriteHeaderComment(Resources.CsvNames.VersionColumnName, CsvValues.HeaderVersion.Value.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public override void Write()
        {
            // Clearing first keeps the previous row's values out of this one, since the dictionary
            // is rebuilt from CsvValues on every call.
            FieldDefinitionToValuesDictionary.Clear();
            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupName, CsvValues.StatesGroupName);
            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupIsDisable, CsvValues.StatesGroupIsDisable);
            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupTimestamping, CsvValues.StatesGroupTimestamping);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityName, CsvValues.StateEntityName);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityIsDisable, CsvValues.StateEntityIsDisable);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityOpcUaNode, CsvValues.StateEntityOpcNode);

            base.Write();
        }

        /// <summary>
        /// The base writer takes its column layout from the same definition instance whose fields
        /// Write uses as keys.
        /// </summary>
        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }

        private void WriteHeaderComment(string name, string value)
        {
            WriteLine("# " + name + " = " + value);
        }

        /// <summary>
        /// Skips null values, so that field gets no entry; otherwise the value is converted to text
        /// through the base ToString, using the field's system name.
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
