using System;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
internal abstract class CmDataWriter<TItem> : DatabaseBaseWriterWithBulkInsert
    where TItem : class, ILantariaDataItem
{
    private const int BULK_INSERT_BATCH_SIZE = 1000;

    private readonly ColumnsDataTableDefinition m_tableDefinition;

    private SACommand m_insertCommand;

    protected override int MaxBufferSize => BULK_INSERT_BATCH_SIZE;

    protected CmDataWriter(IDbConnection connection, ColumnsDataTableDefinition tableDefinition)
        : base(connection, tableDefinition.TableName)
    {
        m_tableDefinition = tableDefinition;
        InitializeBulkObjects();
        m_insertCommand = Connection.CreateCommand();
        m_insertCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
        m_insertCommand.CommandType = CommandType.Text;
        m_insertCommand.CommandText = m_tableDefinition.GetInsertCommandText();
        m_tableDefinition.AddInsertParameters(m_insertCommand);
        m_insertCommand.Prepare();
    }

    protected abstract object[] GetValues(TItem item);

    public void Write(TItem item, bool useBulk)
    {
        if (item == null)
            throw new ArgumentNullException(nameof(item));

        if (useBulk)
        {
            lock (m_bulkCopyBuffer)
            {
                DataRow row = m_bulkCopyBuffer.NewRow();
                FillDataRow(row, item);
                m_bulkCopyBuffer.Rows.Add(row);
                if (m_bulkCopyBuffer.Rows.Count >= BULK_INSERT_BATCH_SIZE)
                    WriteBuffer();
            }
        }
        else
        {
            lock (Connection)
            {
                object[] values = GetValues(item);
                for (int i = 0; i < values.Length; i++)
                    m_insertCommand.Parameters[i].Value = values[i] ?? DBNull.Value;
                ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, TableName, item);
            }
        }
    }

    public override void Close()
    {
        base.Close();
        if (m_insertCommand != null)
        {
            m_insertCommand.Dispose();
            m_insertCommand = null;
        }
    }

    protected override void InitializeBuffers()
    {
        m_bulkCopyBuffer = new DataTable();
        m_tableDefinition.AddWritingColumns(m_bulkCopyBuffer);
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
        commandColumnIndex = Enumerable.Range(0, m_tableDefinition.Columns.Count).ToArray();
        bufferColumnIndex = (int[])commandColumnIndex.Clone();
        return commandColumnIndex.Length;
    }

    protected override void FillDataRow(DataRow row, ILantariaDataItem item)
    {
        if (row == null)
            throw new ArgumentNullException(nameof(row));
        if (!(item is TItem typedItem))
            throw new ArgumentNullException(nameof(item));

        object[] values = GetValues(typedItem);
        for (int i = 0; i < values.Length; i++)
            row[i] = values[i] ?? DBNull.Value;
    }
}
