/*
 * Writes Modbus data items into the Modbus table, either at once through one prepared insert
 * command or by collecting rows in a DataTable buffer that is flushed in batches. The constructor
 * sets up the bulk objects, prepares the insert command on the given connection and creates a
 * per-process "items written" rate counter. The public Write checks the item type, sends it to the
 * private Write and counts it. Errors are turned into data-access-layer exceptions there. Close
 * releases the base resources, then the command and the counter.
 */
using System;
using System.Data;

using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Database.Modbus;
using ch.AlraBex.Lantaria.Data.Modbus;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Modbus
{
    /// <summary>
    /// The buffer column order, the command parameter order and FillDataRow's row indexes all share
    /// one layout: timestamp, id, revision, value, severity.
    /// </summary>
    internal class ModbusDataWriter : DatabaseBaseWriterWithBulkInsert, IDatabaseSubDataWriter
    {
        // Private Fields //

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusDataWriter));
        /// <summary>
        /// This command is built once per connection and reused by every immediate write.
        /// </summary>
        private SACommand m_insertCommand;
        private readonly IPerformanceCounter m_dataItemWrittenPerSecond;
        private const int BULK_INSERT_BATCH_SIZE = 1000;

        /// <summary>
        /// The base class is given the same 1000-row limit that the private Write uses to trigger a
        /// flush.
        /// </summary>
        protected override int MaxBufferSize
        {
            get
            {
                return BULK_INSERT_BATCH_SIZE;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusDataWriter"/> class.
        /// </summary>
        /// <param name="connection">An open connection to the database.</param>
        public ModbusDataWriter(IDbConnection connection)
            : base(connection, ModbusDataTableDefinition.Instance.TableName)
        {
            InitializeBulkObjects();

            // Prepared Statements need to be created on all new connections.
            BuildInsertCommand();

            // Each process gets its own counter instance, named from the process name and id.
            m_dataItemWrittenPerSecond = ModbusPerformanceCounterCategory.CounterCreator
                .CreateCounterInstance(ModbusPerformanceCounterCategory.DATA_ITEM_WRITTEN_PER_SECOND, ModbusPerformanceCounterCategory.CounterInstanceName);
        }

        #region IDatabaseSubDataWriter Members

        /// <summary>
        /// Write a <see cref="ILantariaDataItem"/> to the database.
        /// </summary>
        /// <param name="item"><see cref="ILantariaDataItem"/> to write.</param>
        /// <param name="useBulk"><b>True</b> to write data using the bulk insert methods, <b>false</b> if the data should be written immediately.</param>
        public void Write(ILantariaDataItem item, bool useBulk)
        {
            // A null item also fails this check, so null and wrong-typed items both raise
            // ArgumentNullException.
            if (!(item is ModbusDataItem))
            {
                throw new ArgumentNullException(nameof(item));
            }

            try
            {
                // The cast gives the argument the static type ModbusDataItem, so overload
                // resolution picks the private Write and not this method.
                Write(item as ModbusDataItem, useBulk);
                // The counter rises for every accepted item, including ones only placed in the
                // buffer and not yet stored.
                m_dataItemWrittenPerSecond.Increment();
            }
            catch (SAException e)
            {
                throw DatabaseAccessUtilities.WrapException(e, null);
            }
            catch (Exception ex)
            {
                // Exceptions that must pass through unchanged, and ones already wrapped by this
                // layer, are rethrown as they are. Anything else is logged and wrapped.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }
                if (ex is LantariaDataAccessLayerException)
                {
                    throw;
                }

                _logger.Error(ex);
                throw new LantariaDataAccessLayerException(DatabaseTags.SharedResources.UnexpectedErrorDuringWrite, ex);
            }
        }

        /// <summary>
        /// Closes the current component and releases any resources associated with it.
        /// </summary>
        public override void Close()
        {
            // The base is closed first, while the command and counter still exist. The command is
            // then set to null so that a second Close skips it.
            base.Close();

            if (null != m_insertCommand)
            {
                m_insertCommand.Dispose();
                m_insertCommand = null;
            }

            if (null != m_dataItemWrittenPerSecond)
            {
                m_dataItemWrittenPerSecond.Dispose();
            }
        }

        #endregion

        #region Protected Methods

        protected override void InitializeBuffers()
        {
            m_bulkCopyBuffer = new DataTable();

            m_bulkCopyBuffer.Columns.Add(ModbusDataTableDefinition.Instance.ColumnTimestamp, typeof(DateTime));
            m_bulkCopyBuffer.Columns.Add(ModbusDataTableDefinition.Instance.ColumnDictionaryId, typeof(int));
            m_bulkCopyBuffer.Columns.Add(ModbusDataTableDefinition.Instance.ColumnDictionaryRevision, typeof(int));
            m_bulkCopyBuffer.Columns.Add(ModbusDataTableDefinition.Instance.ColumnValue, typeof(float));
            m_bulkCopyBuffer.Columns.Add(ModbusDataTableDefinition.Instance.ColumnSeverityLevel, typeof(int));

            // FileDataTable gets the same schema as the buffer but none of its rows.
            FileDataTable = m_bulkCopyBuffer.Clone();
        }

        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        protected override int GetBufferCommandMapping(out string[] commandColumnNames, out int[] commandColumnIndex, out string[] bufferColumnNames, out int[] bufferColumnIndex)
        {
            commandColumnNames = null;
            bufferColumnNames = null;
            // Columns are mapped by position only, with identical indexes on both sides, and the
            // names are left null. The result is 5, the column count.
            commandColumnIndex = new int[] { 0, 1, 2, 3, 4 };

            bufferColumnIndex = new int[commandColumnIndex.Length];
            commandColumnIndex.CopyTo(bufferColumnIndex, 0);

            return commandColumnIndex.Length;
        }

        protected override void FillDataRow(DataRow row, ILantariaDataItem item)
        {
            // A non-Modbus item becomes null here, so the static FillDataRow throws
            // ArgumentNullException.
            FillDataRow(row, item as ModbusDataItem);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes an <see cref="ModbusDataItem"/> to the database.
        /// </summary>
        /// <param name="item"><see cref="ModbusDataItem"/> to write.</param>
        /// <param name="useBulk"><b>True</b> to write data using the bulk insert methods, <b>false</b> if the data should be written immediately.</param>
        private void Write(ModbusDataItem item, bool useBulk)
        {
            if (useBulk)
            {
                // Locking the buffer keeps concurrent writers from adding rows while it is being
                // flushed. For example, the item that brings the count to 1000 writes the whole
                // batch within the same lock.
                lock (m_bulkCopyBuffer)
                {
                    DataRow row = m_bulkCopyBuffer.NewRow();

                    FillDataRow(row, item);
                    m_bulkCopyBuffer.Rows.Add(row);

                    if (m_bulkCopyBuffer.Rows.Count >= BULK_INSERT_BATCH_SIZE)
                    {
                        // time to write to the database...
                        //
                        WriteBuffer();
                    }
                }
            }
            else
            {
                // Locking the connection stops two threads from filling the parameters of the
                // shared command at the same time.
                lock (Connection)
                {
                    WriteImmediate(item);
                }
            }
        }

        private void WriteImmediate(ModbusDataItem item)
        {
            m_insertCommand.Parameters[0].Value = item.TimeStamp;
            m_insertCommand.Parameters[1].Value = item.EntityIdentifier.Id;
            m_insertCommand.Parameters[2].Value = item.EntityIdentifier.ConfigurationRevision;
            // An item without a measurement is stored as NULL instead of its Value.
            m_insertCommand.Parameters[3].Value = item.HasMeasurement ? item.Value : DBNull.Value;
            m_insertCommand.Parameters[4].Value = (byte)item.SeverityLevel;

            // The helper receives the item and an argument tag along with the command, so a
            // duplicate primary key is handled there rather than failing here.
            ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, DatabaseArguments.ARG_DATA_ITEM, item);
        }

        /// <summary>
        /// Builds the prepared insert statement so that it can be re-used.
        /// </summary>
        private void BuildInsertCommand()
        {
            m_insertCommand = Connection.CreateCommand();
            m_insertCommand.CommandTimeout = 600; // allow for long running statements during massive inserts
            m_insertCommand.CommandType = CommandType.Text;
            // Clearing first means AddInsertParameters builds the parameter list from scratch in
            // table order.
            m_insertCommand.Parameters.Clear();

            m_insertCommand.CommandText = ModbusDataTableDefinition.Instance.GetInsertCommandText();

            ModbusDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);

            m_insertCommand.Prepare();
        }

        /// <summary>
        /// The row indexes must match the columns added in InitializeBuffers.
        /// </summary>
        private static void FillDataRow(DataRow row, ModbusDataItem item)
        {
            if (null == row)
            {
                throw new ArgumentNullException(nameof(row));
            }

            if (null == item)
            {
                throw new ArgumentNullException(nameof(item));
            }

            row[0] = item.TimeStamp;
            row[1] = item.EntityIdentifier.Id;
            row[2] = item.EntityIdentifier.ConfigurationRevision;

            if (item.HasMeasurement)
            {
                row[3] = item.Value;
            }
            else
            {
                row[3] = DBNull.Value;
            }

            // The severity level is stored as its byte value, matching the immediate-insert path.
            row[4] = (byte)item.SeverityLevel;
        }

        #endregion
    }
}
