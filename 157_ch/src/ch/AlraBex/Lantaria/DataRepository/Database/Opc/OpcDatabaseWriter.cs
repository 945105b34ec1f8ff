/*
 * Stores OPC data items in a SQL Anywhere table in one of two ways: one item at a time through a
 * single prepared insert command, or by collecting rows in a shared DataTable buffer for bulk
 * insert. Items arrive through the explicit IDatabaseSubDataWriter.Write, which checks the type,
 * hands the item to the private Write and translates exceptions. The constructor prepares the bulk
 * objects and the insert command before any write happens. The buffer columns, the command
 * parameters and the identity column mapping all use the same seven-column order, so changing one
 * means changing the others.
 */
using System;
using System.Data;
using System.Threading;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Opc
{
  /// <summary>
  /// SQLAnywhere database access class to store opc data
  /// </summary>
  internal class OpcDatabaseWriter : DatabaseBaseWriterWithBulkInsert, IDatabaseSubDataWriter, IDisposable
  {
    #region fields

    /// <summary>
    /// Number of rows the bulk buffer collects before Write flushes it; MaxBufferSize also returns
    /// this value.
    /// </summary>
    private const int BULK_INSERT_BATCH_SIZE = 1000;
    private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(11024));

    /// <summary>
    /// Prepared once in BuildInsertCommand and reused for every immediate write; Close disposes it
    /// and sets it to null.
    /// </summary>
    private SACommand m_insertCommand;
    /// <summary>
    /// Counts items accepted by Write, including items that were only buffered for a later bulk
    /// insert.
    /// </summary>
    private readonly IPerformanceCounter m_dataItemWrittenPerSecond;
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OpcDatabaseWriter"/> class.
    /// </summary>
    public OpcDatabaseWriter(IDbConnection connection)
      : base(connection, OpcDataTableDefinition.Instance.TableName)
    {
      // Bulk objects are set up first, then the command is created from the Connection supplied to
      // the base constructor.
      InitializeBulkObjects();
      BuildInsertCommand();
      m_dataItemWrittenPerSecond = OpcPerformanceCounters.CounterCreator.CreateCounterInstance(global::StringTable.Get(10959), OpcPerformanceCounters.CounterInstanceName);
    }
    #endregion

    /// <summary>
    /// Writes the specified data item.
    /// </summary>
    /// <param name="item">The data item.</param>
    void IDatabaseSubDataWriter.Write(ILantariaDataItem item, bool useBulk)
    {
      // A null item also fails this check, as does an item of any other type.
      if (!(item is OpcDataItem))
      {
        throw new ArgumentNullException(global::StringTable.Get(10935));
      }

      try
      {
        Write((OpcDataItem) item, useBulk);
        // Reached only when Write returns without throwing, so failed items are not counted.
        m_dataItemWrittenPerSecond.Increment();
      }
      catch (SAException e)
      {
        // Driver errors are converted by WrapException before the generic handling below can see
        // them.
        throw DatabaseAccessUtilities.WrapException(e);
      }
      catch (Exception e)
      {
        // Unwrappable exceptions and existing data access exceptions are rethrown unchanged with
        // their stack traces; any other exception is logged and wrapped.
        if (e.IsUnwrappable())
        {
          throw;
        }

        if (e is LantariaDataAccessLayerException)
        {
          throw;
        }

        _logger.Error(e);
        throw new LantariaDataAccessLayerException(global::StringTable.Get(10924), e);
      }
    }

    public override void Close(
    )
    {
      // Base resources are closed first, then the command and counter owned by this writer are
      // disposed.
      base.Close();
      if (m_insertCommand != null)
      {
        m_insertCommand.Dispose();
        m_insertCommand = null;
      }

      if (m_dataItemWrittenPerSecond != null)
      {
        m_dataItemWrittenPerSecond.Dispose();
      }
    }

    protected override int MaxBufferSize
    {
      get
      {
        return BULK_INSERT_BATCH_SIZE;
      }
    }


    protected override void InitializeBuffers()
    {
      // The seven columns are, in order: timestamp, entity id, revision, value, severity level,
      // quality and original timestamp; FillDataRow writes to them by these positions.
      m_bulkCopyBuffer = new DataTable();
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11132), typeof (DateTime));
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11126), typeof (int));
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11115), typeof (int));
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11094), typeof (float));
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11084), typeof (int));
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11074), typeof (byte));
      m_bulkCopyBuffer.Columns.Add(global::StringTable.Get(11066), typeof (DateTime));
      // Clone copies only the schema, so FileDataTable starts empty with the same columns.
      FileDataTable = m_bulkCopyBuffer.Clone();
    }

    protected override SACommand GetInsertCommand(
    )
    {
      return m_insertCommand;
    }


    protected override int GetBufferCommandMapping(
      out string[] commandColumnNames,
      out int[] commandColumnIndex,
      out string[] bufferColumnNames,
      out int[] bufferColumnIndex)
    {
      // Names are left null because the mapping is given by position only.
      commandColumnNames = null;
      bufferColumnNames = null;

      // timestamp, DIC_ID, DIC_REVISION, VALUE, SEVERITYLEVEL, QUALITY, ORIGINAL_TIMESTAMP
      commandColumnIndex = new[]
        {
          0, 1, 2, 3, 4, 5, 6
        };
      // This is an identity mapping: buffer column 3 (value) feeds command column 3, and likewise
      // for all seven; the method returns the column count, 7.
      bufferColumnIndex = new int[commandColumnIndex.Length];
      commandColumnIndex.CopyTo(bufferColumnIndex, 0);
      return commandColumnIndex.Length;
    }


    protected override void FillDataRow(
      DataRow row,
      ILantariaDataItem item)
    {
      // An item of another type becomes null here, and the static overload rejects it.
      FillDataRow(row, item as OpcDataItem);
    }


    private void Write(
      OpcDataItem item,
      bool useBulk)
    {
      // Bulk writes lock the buffer and immediate writes lock the connection, so the two paths do
      // not wait on each other.
      if (useBulk)
      {
        DataTable buffer = m_bulkCopyBuffer;
        bool lockTaken = false;
        try
        {
          // The lockTaken overload lets the finally block release only a lock that was actually
          // acquired.
          Monitor.Enter(buffer, ref lockTaken);
          DataRow newRow = m_bulkCopyBuffer.NewRow();
          FillDataRow(newRow, item);
          m_bulkCopyBuffer.Rows.Add(newRow);
          // For example, the 1000th buffered row triggers WriteBuffer while the lock is still
          // held, so no other thread can add rows during the flush.
          if (m_bulkCopyBuffer.Rows.Count >= BULK_INSERT_BATCH_SIZE)
          {
            WriteBuffer();
          }
        }
        finally // Ensure that the lock is released.
        {
          if (lockTaken)
          {
            Monitor.Exit(buffer);
          }
        }
      }
      else
      {
        bool lockTaken = false;
        try
        {
          // The single prepared command's parameters are shared state, so concurrent immediate
          // writes must not interleave.
          Monitor.Enter(Connection, ref lockTaken);
          WriteImmediate(item);
        }
        finally
        {
          if (lockTaken) Monitor.Exit(Connection);
        }
      }
    }


    private void WriteImmediate(
      OpcDataItem item)
    {
      // Parameter positions match the column order set in InitializeBuffers.
      m_insertCommand.Parameters[0].Value = item.TimeStamp;
      m_insertCommand.Parameters[1].Value = item.EntityIdentifier.Id;
      m_insertCommand.Parameters[2].Value = item.EntityIdentifier.ConfigurationRevision;
      // As in FillDataRow, items without a measurement store NULL.
      m_insertCommand.Parameters[3].Value = item.HasMeasurement ? item.Value : DBNull.Value;
      m_insertCommand.Parameters[4].Value = (byte) item.SeverityLevel;
      m_insertCommand.Parameters[5].Value = (byte) item.OpcQuality;
      // A missing original timestamp is stored as NULL.
      m_insertCommand.Parameters[6].Value = item.OriginalTimeStamp.HasValue ? item.OriginalTimeStamp.Value : DBNull.Value;
      ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, global::StringTable.Get(11044), item);
    }


    private void BuildInsertCommand(
    )
    {
      m_insertCommand = Connection.CreateCommand();
      // The timeout is in seconds, so each insert may take up to ten minutes.
      m_insertCommand.CommandTimeout = 600;
      m_insertCommand.CommandType = CommandType.Text;
      m_insertCommand.Parameters.Clear();
      m_insertCommand.CommandText = OpcDataTableDefinition.Instance.GetInsertCommandText();
      OpcDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);
      // The command is prepared once, so repeated immediate writes only change parameter values.
      m_insertCommand.Prepare();
    }


    private static void FillDataRow(
      DataRow row,
      OpcDataItem item)
    {
      // Checking both arguments makes a wrong item type from the other overload fail with
      // ArgumentNullException instead of a NullReferenceException.
      if (row == null)
      {
        throw new ArgumentNullException(global::StringTable.Get(11039));
      }

      if (item == null)
      {
        throw new ArgumentNullException(global::StringTable.Get(11035));
      }

      row[0] = item.TimeStamp;
      row[1] = item.EntityIdentifier.Id;
      row[2] = item.EntityIdentifier.ConfigurationRevision;
      // Items without a measurement store NULL in the value column rather than a default number.
      if (item.HasMeasurement)
      {
        row[3] = item.Value;
      }
      else
      {
        row[3] = DBNull.Value;
      }

      row[4] = (byte) item.SeverityLevel;
      row[5] = (byte) item.OpcQuality;
      if (item.OriginalTimeStamp.HasValue)
      {
        row[6] = item.OriginalTimeStamp.Value;
      }
      else
      {
        row[6] = DBNull.Value;
      }
    }
  }
}
