/*
 * Stores phasor measurements in a database table by two paths that write the same values. The
 * constructor passes the table name to the base writer and builds one prepared insert command. The
 * buffered path fills DataTable rows at column positions learned in UpdateColumnIndexes, and
 * GetBufferCommandMapping pairs those positions with command parameter positions. WriteImmediate
 * sets the command's parameters directly and runs it. Both paths store null for amplitude, phase,
 * frequency and flags when the item has no measurement, and null for speed when none is available.
 * Close disposes the command, so no write may follow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
    /// <summary>
    /// Keeps one insert command for its whole life; the column index fields are valid only after
    /// UpdateColumnIndexes has run.
    /// </summary>
    internal class PhasorDatabaseWriter : XmcDatabaseWriter
    {
        #region - Constructor & Destuctor -------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PhasorDatabaseWriter"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public PhasorDatabaseWriter(IDbConnection connection) : base(connection, XmcPhasorDataTableDefinition.Instance.TableName)
        {
            // The command is built here, so GetInsertCommand and WriteImmediate can use it without
            // a null check until Close.
            BuildInsertCommand();
        }

        #endregion

        #region - Public Methods ----------------------------------------------------------

        /// <summary>
        /// Closes the base writer first, then disposes the command. Setting the field to null makes
        /// a second Close call skip the disposal.
        /// </summary>
        public override void Close()
        {
            base.Close();

            // Release the resources of the command objects
            if (m_insertCommand != null)
            {
                // Release the resources of the command objects
                m_insertCommand.Dispose();

                m_insertCommand = null;
            }
        }

        #endregion

        #region - Non-public Methods (synchronization: active container lock required) ----

        protected override void FillColumns(DataTable table)
        {
            // The columns added here are the ones whose positions UpdateColumnIndexes later looks
            // up by name.
            XmcPhasorDataTableDefinition.Instance.AddWritingColumns(table);
        }

        protected override void UpdateColumnIndexes(Dictionary<string, Int32> columnIndexes)
        {
            // Each lookup uses the Dictionary indexer, so a column name missing from the map
            // throws KeyNotFoundException instead of leaving an index at 0.
            m_timestampColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Timestamp)];
            m_idColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Id)];
            m_revisionColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.ConfigurationRevision)];
            m_amplitudeColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Amplitude)];
            m_phaseColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Phase)];
            m_frequencyColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Frequency)];
            m_severitylevelColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Severitylevel)];
            m_flagsColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.Flags)];
            m_speedValueColumnIndex = columnIndexes[XmcPhasorDataTableDefinition.Instance.Column(XmcPhasorDataTableDefinition.SpeedValue)];
        }

        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        /// <summary>
        /// Returns two parallel arrays. Entry i of commandColumnIndex is a parameter position in
        /// the insert command, and entry i of bufferColumnIndex is the row column that feeds it;
        /// for example, entry 3 pairs the Amplitude parameter with m_amplitudeColumnIndex. The name
        /// arrays are null, so the pairing is by position only, and the return value is the pair
        /// count, 9 here.
        /// </summary>
        protected override Int32 GetBufferCommandMapping(out string[] commandColumnNames, out Int32[] commandColumnIndex, out string[] bufferColumnNames, out Int32[] bufferColumnIndex)
        {
            commandColumnNames = null;
            bufferColumnNames = null;

            commandColumnIndex = new[] {(Int32)PhasorInsertParameter.TimeStamp,
                                        (Int32)PhasorInsertParameter.Id,
                                        (Int32)PhasorInsertParameter.ConfigurationRevision,
                                        (Int32)PhasorInsertParameter.Amplitude,
                                        (Int32)PhasorInsertParameter.Phase,
                                        (Int32)PhasorInsertParameter.Frequency,
                                        (Int32)PhasorInsertParameter.Severitylevel,
                                        (Int32)PhasorInsertParameter.Flags,
                                        (Int32)PhasorInsertParameter.SpeedValue};

            // Must list the same fields in the same order as the array above, or a value lands in
            // the wrong parameter. The fields are read as they are now, so UpdateColumnIndexes
            // must have run first.
            bufferColumnIndex = new[] {m_timestampColumnIndex,
                                       m_idColumnIndex,
                                       m_revisionColumnIndex,
                                       m_amplitudeColumnIndex,
                                       m_phaseColumnIndex,
                                       m_frequencyColumnIndex,
                                       m_severitylevelColumnIndex,
                                       m_flagsColumnIndex,
                                       m_speedValueColumnIndex};

            return commandColumnIndex.Length;
        }

        protected override void FillDataRow(DataRow row, ILantariaDataItem dataItem)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            if (dataItem == null)
            {
                throw new ArgumentNullException(nameof(dataItem));
            }

            // A direct cast: an item of another type throws InvalidCastException.
            var phasorDataItem = (XmcPhasorDataItem)dataItem;

            row[m_timestampColumnIndex] = phasorDataItem.TimeStamp;
            row[m_idColumnIndex] = phasorDataItem.EntityIdentifier.Id;
            row[m_revisionColumnIndex] = phasorDataItem.EntityIdentifier.ConfigurationRevision;

            // Timestamp, id and revision are always set. The value parts and flags depend on
            // HasMeasurement, and DBNull makes the row hold SQL NULL instead of default numbers.
            if (phasorDataItem.HasMeasurement)
            {
                row[m_amplitudeColumnIndex] = phasorDataItem.Value.Amplitude;
                row[m_phaseColumnIndex] = phasorDataItem.Value.Phase;
                row[m_frequencyColumnIndex] = phasorDataItem.Value.Frequency;
                row[m_flagsColumnIndex] = phasorDataItem.Flags;
            }
            else
            {
                // if not measurement, write null
                row[m_amplitudeColumnIndex] = DBNull.Value;
                row[m_phaseColumnIndex] = DBNull.Value;
                row[m_frequencyColumnIndex] = DBNull.Value;
                row[m_flagsColumnIndex] = DBNull.Value;
            }

            // Speed is tested on its own, so a row may carry a speed with null measurement values,
            // or the reverse.
            if (phasorDataItem.IsSpeedAvailable)
            {
                row[m_speedValueColumnIndex] = phasorDataItem.Speed;
            }
            else
            {
                // write null
                row[m_speedValueColumnIndex] = DBNull.Value;
            }

            // Severity is written in every case, with or without a measurement.
            row[m_severitylevelColumnIndex] = (Byte)phasorDataItem.SeverityLevel;
        }

        protected override void WriteImmediate(XmcStaticDataItem staticDataItem)
        {
            // Like the buffered path, this path checks HasMeasurement and IsSpeedAvailable and
            // writes null where no value is available.
            XmcPhasorDataItem phasorDataItem = (XmcPhasorDataItem)staticDataItem;

            // Parameters are addressed by the integer value of the enum, so the order in which
            // AddInsertParameters adds them must match those values.
            m_insertCommand.Parameters[(Int32)PhasorInsertParameter.TimeStamp].Value = phasorDataItem.TimeStamp;
            m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Id].Value = phasorDataItem.EntityIdentifier.Id;
            m_insertCommand.Parameters[(Int32)PhasorInsertParameter.ConfigurationRevision].Value = phasorDataItem.EntityIdentifier.ConfigurationRevision;
            if (phasorDataItem.HasMeasurement)
            {
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Amplitude].Value = phasorDataItem.Value.Amplitude;
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Phase].Value = phasorDataItem.Value.Phase;
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Frequency].Value = phasorDataItem.Value.Frequency;
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Flags].Value = phasorDataItem.Flags;
            }
            else
            {
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Amplitude].Value = DBNull.Value;
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Phase].Value = DBNull.Value;
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Frequency].Value = DBNull.Value;
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Flags].Value = DBNull.Value;
            }
            // Severity is set outside both branches, so it is stored even when the measurement
            // parts are null.
            m_insertCommand.Parameters[(Int32)PhasorInsertParameter.Severitylevel].Value = (Byte)phasorDataItem.SeverityLevel;
            if (phasorDataItem.IsSpeedAvailable)
            {
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.SpeedValue].Value = phasorDataItem.Speed;
            }
            else
            {
                m_insertCommand.Parameters[(Int32)PhasorInsertParameter.SpeedValue].Value = DBNull.Value;
            }

            // Runs the filled command, passing a context text and the item along with it.
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, "Writing Phasor Data", phasorDataItem);
        }

        #endregion

        #region - Non-public Methods (thread-safe) ----------------------------------------

        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            // CommandTimeout is in seconds, so an insert may run for up to 10 minutes before
            // timing out.
            m_insertCommand.CommandTimeout = 600;
            m_insertCommand.CommandType = CommandType.Text;
            // Clearing leaves only the parameters that AddInsertParameters adds, so their
            // positions start at 0 and match the enum values used when writing.
            m_insertCommand.Parameters.Clear();
            m_insertCommand.CommandText = XmcPhasorDataTableDefinition.Instance.GetInsertCommandText();
            XmcPhasorDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);
            // Prepared once, after the text and parameters are set; each write afterwards only
            // changes parameter values.
            m_insertCommand.Prepare();
        }

        #endregion

        #region - Non-Public Fields --------------------------------------------------------

        /// <summary>
        /// Positions of each column in the buffer DataTable; each stays 0 until UpdateColumnIndexes
        /// sets it.
        /// </summary>
        private Int32 m_timestampColumnIndex;
        private Int32 m_idColumnIndex;
        private Int32 m_revisionColumnIndex;
        private Int32 m_amplitudeColumnIndex;
        private Int32 m_phaseColumnIndex;
        private Int32 m_frequencyColumnIndex;
        private Int32 m_severitylevelColumnIndex;
        private Int32 m_flagsColumnIndex;
        private Int32 m_speedValueColumnIndex;
        /// <summary>
        /// Created in the constructor, shared by both write paths, disposed and set to null in
        /// Close.
        /// </summary>
        private SACommand m_insertCommand;

        #endregion
    }
}
