/*
 * Writes a states-group CSV. ModbusStatesGroupCsvValues holds the header values plus the group and
 * state-entity values of one row, and ModbusStatesGroupCsvWriter turns them into output using a
 * fixed ModbusStatesGroupCsvDefinition. A caller fills CsvValues and calls WriteHeaderComments for
 * the header lines, then sets the row values and calls Write. Write rebuilds the shared
 * field-to-text dictionary from scratch each time before the base writer emits it.
 */
using System;
using System.Globalization;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    #region Values
    /// <summary>
    /// A mutable holder whose row properties the caller can overwrite between calls to Write.
    /// </summary>
    public class ModbusStatesGroupCsvValues
    {
        #region Header values
        /// <summary>
        /// The header values are dereferenced without null checks, so all four must be set before
        /// WriteHeaderComments is called.
        /// </summary>
        public CsvWriteValue<string> HeaderVersion { get; set; }
        public CsvWriteValue<DateTime> HeaderDate { get; set; }
        public CsvWriteValue<int> HeaderRevision { get; set; }
        public CsvWriteValue<string> HeaderComputer { get; set; }
        #endregion

        #region StatesGroup values
        /// <summary>
        /// Row values typed as ICsvValue may be left null, and Write then adds no entry for that
        /// field.
        /// </summary>
        public ICsvValue<string> StatesGroupName { get; set; }
        public ICsvValue<bool> StatesGroupIsDisable { get; set; }
        public ICsvValue<TimeSpan> StatesGroupPollingRate { get; set; }
        public ICsvValue<bool> StatesGroupRequestDataInBlock { get; set; }
        #endregion

        #region StateEntity values
        public ICsvValue<string> StateEntityName { get; set; }
        public ICsvValue<bool> StateEntityIsDisable { get; set; }
        public ICsvValue<ModbusMemorySpace> StateEntityMemorySpace { get; set; }
        public ICsvValue<ushort> StateEntityAddress { get; set; }
        public ICsvValue<byte> StateEntityBitIndex { get; set; }
        #endregion
    }
    #endregion

    #region Writer
    public class ModbusStatesGroupCsvWriter : CsvWithDefinitionWriter
    {
        private readonly ModbusStatesGroupCsvDefinition _definition;

        #region Public properties

        public ModbusStatesGroupCsvValues CsvValues { get; }

        #endregion

        /// <summary>
        /// listSeparator and encoding go straight to the base writer; the definition is created
        /// once per writer and returned by both Definition and GetDefinition.
        /// </summary>
        public ModbusStatesGroupCsvWriter(string filePath, string listSeparator, Encoding encoding)
            : base(filePath, listSeparator, true, encoding)
        {
            _definition = new ModbusStatesGroupCsvDefinition();

            CsvValues = new ModbusStatesGroupCsvValues();
        }

        #region Public methods

        public ModbusStatesGroupCsvDefinition Definition => _definition;

        public void WriteHeaderComments()
        {
            // Each value is formatted with the current culture, so the date text in particular
            // depends on the machine's regional settings.
            WriteHeaderComment("Version", CsvValues.HeaderVersion.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment("Date", CsvValues.HeaderDate.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment("Revision", CsvValues.HeaderRevision.Value.ToString(CultureInfo.CurrentCulture));
            WriteHeaderComment("Computer_Name", CsvValues.HeaderComputer.Value.ToString(CultureInfo.CurrentCulture));
        }

        public override void Write()
        {
            // Clearing first keeps values from an earlier Write out of this row.
            FieldDefinitionToValuesDictionary.Clear();

            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupName, CsvValues.StatesGroupName);
            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupIsDisable, CsvValues.StatesGroupIsDisable);
            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupPollingRate, CsvValues.StatesGroupPollingRate);
            AddToFieldDefinitionToValuesDictionary(_definition.StatesGroupRequestDataInBlock, CsvValues.StatesGroupRequestDataInBlock);

            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityName, CsvValues.StateEntityName);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityIsDisable, CsvValues.StateEntityIsDisable);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityMemorySpace, CsvValues.StateEntityMemorySpace);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityAddress, CsvValues.StateEntityAddress);
            AddToFieldDefinitionToValuesDictionary(_definition.StateEntityBitIndex, CsvValues.StateEntityBitIndex);

            base.Write();
        }

        #endregion

        #region Protected methods
        #region Overrides of CsvWithDefinitionWriter

        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }

        #endregion
        #endregion

        #region Private methods

        private void WriteHeaderComment(string name, string value)
        {
            // Writes one line per item: the header-comment marker, the name, the value separator,
            // then the value.
            WriteLine(CsvDefinitionKeyValues.HeaderComment + name + CsvDefinitionKeyValues.ValueSeparator + value);
        }
        #region Values helper methods
        private void AddToFieldDefinitionToValuesDictionary<T>(CsvFieldDefinition csvFieldDefinition, ICsvValue<T> writeValue)
        {
            // A null wrapper is skipped rather than written.
            if (writeValue is null) return;

            // The value is turned into text by the base ToString, which receives the field's
            // SystemName along with the value.
            FieldDefinitionToValuesDictionary.Add(csvFieldDefinition, ToString(csvFieldDefinition.SystemName, writeValue.Value));
        }
        #endregion
        #endregion
    }
    #endregion
}
