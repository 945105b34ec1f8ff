/*
 * Stores vector measurements, made of amplitude and phase, in a database table, either as buffered
 * DataTable rows or by running a prepared insert command at once. The constructor passes the table
 * name to the base writer and builds the command. UpdateColumnIndexes records where each column
 * sits in the buffer table, GetBufferCommandMapping pairs those positions with command parameter
 * positions, and FillDataRow fills a row at them. Amplitude, phase and flags become null without a
 * measurement, and speed becomes null when unavailable, in both paths. Close disposes the command,
 * so no write may follow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
    /// <summary>
    /// Holds one insert command for its whole life; the column index fields are valid only after
    /// UpdateColumnIndexes has run.
    /// </summary>
    internal class VectorDatabaseWriter : XmcDatabaseWriter
    {
        #region - Constructor & Destuctor -------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="T:VectorDatabaseWriter"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public VectorDatabaseWriter(IDbConnection connection) : base(connection, XmcVectorDataTableDefinition.Instance.TableName)
        {
            // The command is built here, so both write paths can use it without a null check until
            // Close.
            BuildInsertCommand();
        }

        #endregion

        #region - Public Methods ----------------------------------------------------------

        /// <summary>
        /// Base close runs first; nulling the field makes a repeated Close skip the disposal.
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
            // These columns are the ones whose positions UpdateColumnIndexes looks up by name.
            XmcVectorDataTableDefinition.Instance.AddWritingColumns(table);
        }

        protected override void UpdateColumnIndexes(Dictionary<string, Int32> columnIndexes)
        {
            // Each lookup uses the Dictionary indexer, so a column missing from the map throws
            // KeyNotFoundException instead of leaving an index at 0.
            m_timestampColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.Timestamp)];
            m_idColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.Id)];
            m_revisionColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.ConfigurationRevision)];
            m_amplitudeColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.Amplitude)];
            m_phaseColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.Phase)];
            m_severitylevelColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.Severitylevel)];
            m_flagsColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.Flags)];
            m_speedValueColumnIndex = columnIndexes[XmcVectorDataTableDefinition.Instance.Column(XmcVectorDataTableDefinition.SpeedValue)];
        }

        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        /// <summary>
        /// Returns parallel arrays of parameter positions and row column positions, paired by
        /// index: entry 4 pairs the Phase parameter with m_phaseColumnIndex. The name arrays are
        /// null, so the pairing is by position only, and the result is the pair count, 8 here.
        /// </summary>
        protected override Int32 GetBufferCommandMapping(out string[] commandColumnNames, out Int32[] commandColumnIndex, out string[] bufferColumnNames, out Int32[] bufferColumnIndex)
        {
            commandColumnNames = null;
            bufferColumnNames = null;
            
            commandColumnIndex = new[] {(Int32)VectorInsertParameter.TimeStamp,
                                        (Int32)VectorInsertParameter.Id,
                                        (Int32)VectorInsertParameter.ConfigurationRevision,
                                        (Int32)VectorInsertParameter.Amplitude,
                                        (Int32)VectorInsertParameter.Phase,
                                        (Int32)VectorInsertParameter.Severitylevel,
                                        (Int32)VectorInsertParameter.Flags,
                                        (Int32)VectorInsertParameter.SpeedValue};
            
            // Must list the same fields in the same order as the array above, or a value reaches
            // the wrong parameter. It is read as it is now, so UpdateColumnIndexes must have run
            // first.
            bufferColumnIndex = new[] {m_timestampColumnIndex,
                                       m_idColumnIndex,
                                       m_revisionColumnIndex,
                                       m_amplitudeColumnIndex,
                                       m_phaseColumnIndex,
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
            var vectorDataItem = (XmcVectorDataItem)dataItem;

            // Timestamp, id and revision are always set.
            row[m_timestampColumnIndex] = vectorDataItem.TimeStamp;
            row[m_idColumnIndex] = vectorDataItem.EntityIdentifier.Id;
            row[m_revisionColumnIndex] = vectorDataItem.EntityIdentifier.ConfigurationRevision;

            // Without a measurement, amplitude, phase and flags are stored as DBNull, so the row
            // holds SQL NULL instead of default numbers.
            if (vectorDataItem.HasMeasurement)
            {
                row[m_amplitudeColumnIndex] = vectorDataItem.Value.Amplitude;
                row[m_phaseColumnIndex] = vectorDataItem.Value.Phase;
                row[m_flagsColumnIndex] = vectorDataItem.Flags;
            }
            else
            {
                // if not measurement, write null
                row[m_amplitudeColumnIndex] = DBNull.Value;
                row[m_phaseColumnIndex] = DBNull.Value;
                row[m_flagsColumnIndex] = DBNull.Value;
            }

            // Speed is tested on its own, so it may be present while the measurement parts are
            // null, or the reverse.
            if (vectorDataItem.IsSpeedAvailable)
            {
                row[m_speedValueColumnIndex] = vectorDataItem.Speed;
            }
            else
            {
                // write null
                row[m_speedValueColumnIndex] = DBNull.Value;
            }

            // Severity is written in every case, with or without a measurement.
            row[m_severitylevelColumnIndex] = (Byte)vectorDataItem.SeverityLevel;
        }

        protected override void WriteImmediate(XmcStaticDataItem staticDataItem)
        {
            // As in the buffered path, value and flags depend on HasMeasurement and speed on
            // IsSpeedAvailable.
            XmcVectorDataItem vectorDataItem = (XmcVectorDataItem)staticDataItem;

            // Parameters are addressed by the integer value of the enum, so the order in which
            // AddInsertParameters adds them must match those values.
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.TimeStamp].Value = vectorDataItem.TimeStamp;
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.Id].Value = vectorDataItem.EntityIdentifier.Id;
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.ConfigurationRevision].Value = vectorDataItem.EntityIdentifier.ConfigurationRevision;
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.Amplitude].Value = vectorDataItem.HasMeasurement ? vectorDataItem.Value.Amplitude : DBNull.Value;
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.Phase].Value = vectorDataItem.HasMeasurement ? vectorDataItem.Value.Phase : DBNull.Value;
            // Severity is not tied to HasMeasurement and is always stored.
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.Severitylevel].Value = (Byte)vectorDataItem.SeverityLevel;
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.Flags].Value = vectorDataItem.HasMeasurement ? vectorDataItem.Flags : DBNull.Value;
            m_insertCommand.Parameters[(Int32)VectorInsertParameter.SpeedValue].Value = vectorDataItem.IsSpeedAvailable ? vectorDataItem.Speed : DBNull.Value;

            // Runs the filled command, passing a context text and the item along with it.
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, "Writing Vector Data", vectorDataItem);
        }

        #endregion

        #region - Non-public Methods (thread-safe) ----------------------------------------

        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            // CommandTimeout is in seconds, so an insert may run for up to 10 minutes.
            m_insertCommand.CommandTimeout = 600;
            m_insertCommand.CommandType = CommandType.Text;
            // Clearing leaves only the parameters AddInsertParameters adds, so their positions
            // start at 0 and match the VectorInsertParameter values used when writing.
            m_insertCommand.Parameters.Clear();
            m_insertCommand.CommandText = XmcVectorDataTableDefinition.Instance.GetInsertCommandText();
            XmcVectorDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);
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
