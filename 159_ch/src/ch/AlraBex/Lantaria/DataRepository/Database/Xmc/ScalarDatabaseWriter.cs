/*
 * Stores scalar measurements in a database table, either as buffered DataTable rows or by running
 * a prepared insert command at once. The constructor passes the table name to the base writer and
 * builds the command. UpdateColumnIndexes records where each column sits in the buffer table,
 * GetBufferCommandMapping pairs those positions with command parameter positions, and FillDataRow
 * fills a row at them. Value and flags become null without a measurement, speed becomes null when
 * unavailable, and priority is always 0 in both paths.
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
    internal class ScalarDatabaseWriter : XmcDatabaseWriter
    {
        #region - Constructor & Destuctor -------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ScalarDatabaseWriter"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public ScalarDatabaseWriter(IDbConnection connection)
            : base(connection, XmcScalarDataTableDefinition.Instance.TableName)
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
            XmcScalarDataTableDefinition.Instance.AddWritingColumns(table);
        }

        protected override void UpdateColumnIndexes(Dictionary<string, Int32> columnIndexes)
        {
            // A name missing from the map throws KeyNotFoundException from the Dictionary indexer.
            m_timestampColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.Timestamp)];
            m_idColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.Id)];
            m_revisionColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.ConfigurationRevision)];
            m_valueColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.Value)];
            m_severitylevelColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.Severitylevel)];
            m_flagsColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.Flags)];
            m_priorityColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.Priority)];
            m_speedValueColumnIndex = columnIndexes[XmcScalarDataTableDefinition.Instance.Column(XmcScalarDataTableDefinition.SpeedValue)];
        }

        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        /// <summary>
        /// Returns parallel arrays of parameter positions and row column positions, paired by
        /// index: entry 3 pairs the Value parameter with m_valueColumnIndex. The name arrays are
        /// null, and the result is the pair count, 8 here.
        /// </summary>
        protected override Int32 GetBufferCommandMapping(out string[] commandColumnNames, out Int32[] commandColumnIndex, out string[] bufferColumnNames, out Int32[] bufferColumnIndex)
        {
            commandColumnNames = null;
            bufferColumnNames = null;

            commandColumnIndex = new[] {(Int32)ScalarInsertParameter.TimeStamp,
                                        (Int32)ScalarInsertParameter.Id,
                                        (Int32)ScalarInsertParameter.ConfigurationRevision,
                                        (Int32)ScalarInsertParameter.Value,
                                        (Int32)ScalarInsertParameter.Severitylevel,
                                        (Int32)ScalarInsertParameter.Flags,
                                        (Int32)ScalarInsertParameter.Priority,
                                        (Int32)ScalarInsertParameter.SpeedValue};

            // Same fields in the same order as the array above; it is read as it is now, so
            // UpdateColumnIndexes must have run first.
            bufferColumnIndex = new[] {m_timestampColumnIndex,
                                       m_idColumnIndex,
                                       m_revisionColumnIndex,
                                       m_valueColumnIndex,
                                       m_severitylevelColumnIndex,
                                       m_flagsColumnIndex,
                                       m_priorityColumnIndex,
                                       m_speedValueColumnIndex};

            return commandColumnIndex.Length;
        }

        protected override void FillDataRow(DataRow row, ILantariaDataItem dataItem)
        {
            // Uses as, not a cast, so an item of another type reaches the private overload as null
            // and raises ArgumentNullException instead of InvalidCastException.
            FillDataRow(row, dataItem as XmcScalarDataItem);
        }

        protected override void WriteImmediate(XmcStaticDataItem staticDataItem)
        {
            // A direct cast: an item of another type throws InvalidCastException here.
            XmcScalarDataItem scalarDataItem = (XmcScalarDataItem)staticDataItem;

            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.TimeStamp].Value = scalarDataItem.TimeStamp;
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.Id].Value = scalarDataItem.EntityIdentifier.Id;
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.ConfigurationRevision].Value = scalarDataItem.EntityIdentifier.ConfigurationRevision;
            //process values, severity, speed...
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.Value].Value = scalarDataItem.HasMeasurement ? scalarDataItem.Value : DBNull.Value;
            // Severity is stored in every case.
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.Severitylevel].Value = (Byte)scalarDataItem.SeverityLevel;
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.Flags].Value = scalarDataItem.HasMeasurement ? scalarDataItem.Flags : DBNull.Value;
            //we need no alert levels here
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.Priority].Value = 0;
            // Speed is tested apart from HasMeasurement, so either can be null without the other.
            m_insertCommand.Parameters[(Int32)ScalarInsertParameter.SpeedValue].Value = scalarDataItem.IsSpeedAvailable ? scalarDataItem.Speed : DBNull.Value;

            // Runs the filled command, passing a context text and the item along with it.
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, "Writing Scalar Data", scalarDataItem);
        }

        #endregion

        #region - Non-public Methods (thread-safe) ----------------------------------------

        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            // CommandTimeout is in seconds: up to 10 minutes per insert.
            m_insertCommand.CommandTimeout = 600;
            m_insertCommand.CommandType = CommandType.Text;
            // Clearing leaves only the parameters AddInsertParameters adds, so their positions
            // match the ScalarInsertParameter values used when writing.
            m_insertCommand.Parameters.Clear();
            m_insertCommand.CommandText = XmcScalarDataTableDefinition.Instance.GetInsertCommandText();
            XmcScalarDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);
            // Prepared once; later writes only replace parameter values.
            m_insertCommand.Prepare();
        }

        /// <summary>
        /// Does the buffered work for the public override, with the same null handling as
        /// WriteImmediate.
        /// </summary>
        private void FillDataRow(DataRow row, XmcScalarDataItem dataItem)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            if (dataItem == null)
            {
                throw new ArgumentNullException(nameof(dataItem));
            }

            // Timestamp, id and revision are always set, whether or not a measurement exists.
            row[m_timestampColumnIndex] = dataItem.TimeStamp;
            row[m_idColumnIndex] = dataItem.EntityIdentifier.Id;
            row[m_revisionColumnIndex] = dataItem.EntityIdentifier.ConfigurationRevision;
            
            // Without a measurement, value and flags are stored as DBNull, so the row holds SQL
            // NULL instead of default numbers.
            if (dataItem.HasMeasurement)
            {
                row[m_valueColumnIndex] = dataItem.Value;
                row[m_flagsColumnIndex] = dataItem.Flags;
            }
            else
            {
                // if not measurement, write null
                row[m_valueColumnIndex] = DBNull.Value;
                row[m_flagsColumnIndex] = DBNull.Value;
            }

            // Speed is checked independently of the measurement.
            if (dataItem.IsSpeedAvailable)
            {
                row[m_speedValueColumnIndex] = dataItem.Speed;
            }
            else
            {
                // write null
                row[m_speedValueColumnIndex] = DBNull.Value;
            }

            // Severity is written in every case; priority is then fixed at 0, as in
            // WriteImmediate.
            row[m_severitylevelColumnIndex] = (Byte)dataItem.SeverityLevel;

            //we need no alert levels
            row[m_priorityColumnIndex] = 0;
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
        private Int32 m_valueColumnIndex;
        private Int32 m_severitylevelColumnIndex;
        private Int32 m_flagsColumnIndex;
        private Int32 m_priorityColumnIndex;
        private Int32 m_speedValueColumnIndex;
        /// <summary>
        /// Created in the constructor, shared by both write paths, disposed and set to null in
        /// Close.
        /// </summary>
        private SACommand m_insertCommand;

        #endregion
    }
}
