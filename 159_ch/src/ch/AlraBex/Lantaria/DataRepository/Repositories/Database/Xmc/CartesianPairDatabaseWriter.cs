using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.DataBuffer;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

using XMC = ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Repositories.Database.Xmc
{
    /// <summary>
    /// Database writer for the <see cref="XmcCartesianPairDataTableDefinition"/> SERVER table structure type.
    /// </summary>
    internal class CartesianPairDatabaseWriter : XmcDatabaseWriter
    {
        #region - Variables -

        private SACommand m_insertCommand;

        private int m_timestampColumnIndex;
        private int m_idColumnIndex;
        private int m_revisionColumnIndex;
        private int m_xColumnIndex;
        private int m_yColumnIndex;
        private int m_severitylevelColumnIndex;
        private int m_flagsColumnIndex;
        private int m_speedValueColumnIndex;

        #endregion

        #region - Construction and Destruction -

        /// <summary>
        /// Initializes a new instance of the <see cref="CartesianPairDatabaseWriter"/> class.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public CartesianPairDatabaseWriter(IDbConnection connection)
            : base(connection, XmcCartesianPairDataTableDefinition.Instance.TableName)
        {
            // The command is built from the fixed table definition, so it is ready before the
            // first write and independent of column index updates.
            BuildInsertCommand();
        }

        #endregion

        #region - IConnectable implementation -

        /// <summary>
        /// Closes the database writer and releases all operating system resources.
        /// </summary>
        public override void Close()
        {
            // The base writer is closed before the insert command is released.
            base.Close();

            // The null check lets Close be called more than once.
            if (m_insertCommand != null)
            {
                m_insertCommand.Dispose();
                m_insertCommand = null;
            }
        }

        #endregion

        #region - TableOperations overrides -

        /// <summary>
        /// Defines the expected data layout of the <see cref="DatabaseBaseWriter.Table"/> instance.
        /// </summary>
        /// <param name="table">The table instance to fill with columns.</param>
        protected override void FillColumns(DataTable table)
        {
            XmcCartesianPairDataTableDefinition.Instance.AddWritingColumns(table);
        }

        /// <summary>
        /// Updates the <see cref="DatabaseBaseWriter"/> subclass specific column indexes.
        /// </summary>
        protected override void UpdateColumnIndexes(Dictionary<string, int> columnIndexes)
        {
            // Throws KeyNotFoundException if the table layout lacks any of the eight expected
            // columns.
            m_timestampColumnIndex = columnIndexes[ColumnNameDefinitions.TimestampColumnName];
            m_idColumnIndex = columnIndexes[ColumnNameDefinitions.ItemIdColumnName];
            m_revisionColumnIndex = columnIndexes[ColumnNameDefinitions.ItemRevisionColumnName];
            m_xColumnIndex = columnIndexes[XmcCartesianPairDataTableDefinition.XValueColumnName];
            m_yColumnIndex = columnIndexes[XmcCartesianPairDataTableDefinition.YValueColumnName];
            m_severitylevelColumnIndex = columnIndexes[XmcDataTableDefinition.SeverityLevelColumnName];
            m_flagsColumnIndex = columnIndexes[XmcDataTableDefinition.FlagsColumnName];
            m_speedValueColumnIndex = columnIndexes[XmcDataTableDefinition.SpeedValueColumnName];
        }

        /// <summary>
        /// Gets the SQL insert commanto use.
        /// </summary>
        /// <returns>The insert command.</returns>
        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        /// <summary>
        /// Gets the mapping of buffer columns to table columns.
        /// </summary>
        /// <param name="commandColumnNames">The column name array.</param>
        /// <param name="commandColumnIndex">The column index array.</param>
        /// <param name="bufferColumnNames">The buffer column names.</param>
        /// <param name="bufferColumnIndex">The buffer column indexes.</param>
        /// <returns>The number of columns to map.</returns>
        protected override int GetBufferCommandMapping(out String[] commandColumnNames, out int[] commandColumnIndex,
                                                       out String[] bufferColumnNames, out int[] bufferColumnIndex)

        {
            // Names are not used for the mapping; only the two index arrays are filled, and both
            // hold eight entries.
            commandColumnNames = null;
            bufferColumnNames = null;
            // Command parameters are positional, so buffer column N feeds parameter N; this order
            // must match WriteImmediate and the parameters added by the table definition
            // (timestamp, id, revision, X, Y, severity, flags, speed).
            commandColumnIndex = new int[] {0, 1, 2, 3, 4, 5, 6, 7};
            bufferColumnIndex = new[] { m_timestampColumnIndex, m_idColumnIndex, m_revisionColumnIndex, m_xColumnIndex, m_yColumnIndex, m_severitylevelColumnIndex, m_flagsColumnIndex, m_speedValueColumnIndex };

            // Both index arrays have the same length, so either gives the number of mapped
            // columns.
            return commandColumnIndex.Length;
        }

        /// <summary>
        /// Fills the data row.
        /// </summary>
        /// <param name="row">The data row.</param>
        /// <param name="dataItem">The data item.</param>
        protected override void FillDataRow(DataRow row, ILantariaDataItem dataItem)
        {
            if(row == null)
                throw new ArgumentNullException(nameof(row));
            if(dataItem == null)
                throw new ArgumentNullException(nameof(dataItem));

            // Throws InvalidCastException if the writer is given any other item type.
            XmcCartesianPairDataItem item = (XmcCartesianPairDataItem) dataItem;

            row[m_timestampColumnIndex] = item.TimeStamp;
            row[m_idColumnIndex] = item.EntityIdentifier.Id;
            row[m_revisionColumnIndex] = item.EntityIdentifier.ConfigurationRevision;

            // Without a measurement, X, Y and flags are stored as database nulls instead of
            // whatever defaults the item holds.
            if (item.HasMeasurement)
            {
                row[m_xColumnIndex] = item.CartesianValue.X;
                row[m_yColumnIndex] = item.CartesianValue.Y;
                row[m_flagsColumnIndex] = item.Flags;
            }
            else
            {
                row[m_xColumnIndex] = DBNull.Value;
                row[m_yColumnIndex] = DBNull.Value;
                row[m_flagsColumnIndex] = DBNull.Value;
            }

            // Speed is stored as a database null when it is not available, independently of the
            // measurement state.
            if (item.IsSpeedAvailable)
            {
                row[m_speedValueColumnIndex] = item.Speed;
            }
            else
            {
                row[m_speedValueColumnIndex] = DBNull.Value;
            }

            // Severity is always written, also for rows without a measurement, cast to byte to fit
            // the column type.
            row[m_severitylevelColumnIndex] = (byte) item.SeverityLevel;
        }

        /// <summary>
        /// Writes the given data item immediately to the table.
        /// </summary>
        /// <param name="staticDataItem">The data item, must be non-<see langword="null"/>.</param>
        protected override void WriteImmediate(XmcStaticDataItem staticDataItem)
        {
            // Throws InvalidCastException for any static item that is not a cartesian pair item.
            XmcCartesianPairDataItem cartesianPairItem = (XmcCartesianPairDataItem) staticDataItem;

            m_insertCommand.Parameters[0].Value = cartesianPairItem.TimeStamp;
            m_insertCommand.Parameters[1].Value = cartesianPairItem.EntityIdentifier.Id;
            m_insertCommand.Parameters[2].Value = cartesianPairItem.EntityIdentifier.ConfigurationRevision;
            m_insertCommand.Parameters[3].Value = cartesianPairItem.HasMeasurement ? cartesianPairItem.Value.X : DBNull.Value;
            m_insertCommand.Parameters[4].Value = cartesianPairItem.HasMeasurement ? cartesianPairItem.Value.Y : DBNull.Value;
            m_insertCommand.Parameters[5].Value = (byte)cartesianPairItem.SeverityLevel;
            m_insertCommand.Parameters[6].Value = cartesianPairItem.HasMeasurement ? cartesianPairItem.Flags : DBNull.Value;
            // Parameters 5 and 6 are severity then flags, the same order as the buffer mapping,
            // even though FillDataRow writes flags before severity.
            m_insertCommand.Parameters[7].Value = cartesianPairItem.IsSpeedAvailable ? cartesianPairItem.Speed : DBNull.Value;

            // The timestamp, id and revision are passed along with the item so a primary key clash
            // on insert can be handled by the base class instead of failing the write.
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, m_insertCommandTextBase, cartesianPairItem);
        }
        #endregion

        #region - Internal methods -

        /// <summary>
        /// Creates and prepares the insert command.
        /// </summary>
        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            // Timeout is in seconds, so 600 allows a single insert up to ten minutes.
            m_insertCommand.CommandTimeout = 600;
            m_insertCommand.CommandType = CommandType.Text;
            m_insertCommand.Parameters.Clear();
            m_insertCommand.CommandText = XmcCartesianPairDataTableDefinition.Instance.GetInsertCommandText();
            XmcCartesianPairDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);
            // Prepared once here and reused for every immediate write; only the parameter values
            // change per call.
            m_insertCommand.Prepare();
        }

        #endregion
    }
}
