/*
 * Writes OPC configuration rows to a CSV file through the CsvWithDefinitionWriter base class.
 * Callers fill CsvValues; WriteHeaderComments emits the version, date, revision and computer
 * comment lines, and Write copies every non-null value into the base class's field map under its
 * field definition before handing off to base.Write. Write can be called repeatedly, since it
 * empties that map each time. One definition object is created in the constructor and is returned
 * both by Definition and by GetDefinition.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
    using System.Globalization;
    using System.Text;

    using ch.AlraBex.Lantaria.Csv;

    public class OpcConfigurationCsvWriter : CsvWithDefinitionWriter
    {
        private readonly OpcConfigurationCsvDefinition _definition;

        /// <summary>
        /// Holds the values the next Write call emits. The same instance is kept between calls, so
        /// a value set for one row stays for the next unless the caller changes it.
        /// </summary>
        public OpcConfigurationCsvValues CsvValues
        {
            get;
        }

        #region construction and destruction

        public OpcConfigurationCsvWriter(string filePath, string listSeparator, Encoding encoding) : base(filePath, listSeparator, true, encoding)
        {
            this._definition = new OpcConfigurationCsvDefinition();
            this.CsvValues = new OpcConfigurationCsvValues();
        }

        #endregion

        #region public properties

        public OpcConfigurationCsvDefinition Definition => this._definition;

        #endregion

        #region public methods

        /// <summary>
        /// Each line reads "# name:value". All four header values are read through .Value, so
        /// unlike Write this method does not skip a null one. Numbers and dates are formatted with
        /// the current culture, so the text depends on the machine's settings.
        /// </summary>
        public void WriteHeaderComments()
        {
            this.WriteHeaderComment(Constants.CsvHeaderComment_Version, this.CsvValues.HeaderVersion.Value.ToString(CultureInfo.CurrentCulture));
            this.WriteHeaderComment(Constants.CsvHeaderComment_Date, this.CsvValues.HeaderDate.Value.ToString(CultureInfo.CurrentCulture));
            this.WriteHeaderComment(Constants.CsvHeaderComment_Revision, this.CsvValues.HeaderRevision.Value.ToString(CultureInfo.CurrentCulture));
            this.WriteHeaderComment(Constants.CsvHeaderComment_Computer, this.CsvValues.HeaderComputer.Value.ToString(CultureInfo.CurrentCulture));
        }

        public override void Write()
        {
            // Clearing first drops the previous call's entries, so each call emits only what
            // CsvValues holds now.
            this.FieldDefinitionToValuesDictionary.Clear();

            this.AddToFieldDefinitionToValuesDictionary(this._definition.ProcessingBlockName, this.CsvValues.ProcessingBlockName);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.ProcessingBlockIsDisable, this.CsvValues.ProcessingBlockIsDisable);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.ProcessingBlockSynchronousUpdateRate, this.CsvValues.ProcessingBlockSynchronousUpdateRate);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.ProcessingBlockReadMode, this.CsvValues.ProcessingBlockReadMode);

            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityName, this.CsvValues.DataEntityName);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityIsDisable, this.CsvValues.DataEntityIsDisable);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityOpcTag, this.CsvValues.DataEntityOpcTag);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityPhysicalQuantity, this.CsvValues.DataEntityPhysicalQuantity);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityUnit, this.CsvValues.DataEntityUnit);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityQualifier, this.CsvValues.DataEntityQualifier);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityScaleFactor, this.CsvValues.DataEntityScaleFactor);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityOffset, this.CsvValues.DataEntityOffset);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityMinFullDisplay, this.CsvValues.DataEntityMinFullDisplay);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.DataEntityMaxFullDisplay, this.CsvValues.DataEntityMaxFullDisplay);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.AlarmIsDisabled, this.CsvValues.AlarmIsDisabled);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.AlarmIsEventGenerationDisabled, this.CsvValues.AlarmIsEventGenerationDisabled);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.AlarmUnit, this.CsvValues.AlarmUnit);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.AlarmLimits, this.CsvValues.AlarmLimits);
            this.AddToFieldDefinitionToValuesDictionary(this._definition.AlarmSeverities, this.CsvValues.AlarmSeverities);

            base.Write();
        }

        #endregion

        /// <summary>
        /// Returns the same instance as Definition, so the base class and callers work with one set
        /// of field definitions.
        /// </summary>
        protected override CsvDefinition GetDefinition()
        {
            return this._definition;
        }

        private void WriteHeaderComment(string name, string value)
        {
            // The colon follows the name directly, with no space before the value.
            this.WriteLine("# " + name + @":" + value);
        }

        /// <summary>
        /// Generic so that each typed ICsvValue can be passed. A null writeValue leaves the field
        /// out of the map; otherwise the inherited ToString turns the value into text, given the
        /// field's SystemName.
        /// </summary>
        private void AddToFieldDefinitionToValuesDictionary<T>(CsvFieldDefinition csvFieldDefinition, ICsvValue<T> writeValue)
        {
            if (writeValue != null)
            {
                this.FieldDefinitionToValuesDictionary.Add(csvFieldDefinition, this.ToString(csvFieldDefinition.SystemName, writeValue.Value));
            }
        }
    }
}
