using System;
using System.Data;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro;
internal abstract class HydroDataWriter : DatabaseBaseWriterWithBulkInsert
{
    private const int BULK_INSERT_BATCH_SIZE = 1000;

    private readonly ColumnsDataTableDefinition m_tableDefinition;

    private SACommand m_insertCommand;

    protected override int MaxBufferSize => BULK_INSERT_BATCH_SIZE;

    protected HydroDataWriter(IDbConnection connection, ColumnsDataTableDefinition tableDefinition)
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

    protected abstract object[] GetValues(ILantariaDataItem item);

    public void Write(ILantariaDataItem item, bool useBulk)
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

        object[] values = GetValues(item);
        for (int i = 0; i < values.Length; i++)
            row[i] = values[i] ?? DBNull.Value;
    }

    protected static byte[] Serialize(HydroDataItem item)
    {
        using (var stream = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(stream, item);
            return stream.ToArray();
        }
    }
}

internal abstract class HydroDataWriter<TItem> : HydroDataWriter
    where TItem : HydroDataItem
{
    protected HydroDataWriter(IDbConnection connection, ColumnsDataTableDefinition tableDefinition)
        : base(connection, tableDefinition)
    {
    }

    protected abstract object[] GetValues(TItem item);

    protected sealed override object[] GetValues(ILantariaDataItem item)
    {
        if (!(item is TItem typedItem))
            throw new ArgumentNullException(nameof(item));

        return GetValues(typedItem);
    }
}

internal class HydroStandardDataWriter : HydroDataWriter<HydroPoleDataItem>
{
    public HydroStandardDataWriter(IDbConnection connection) : base(connection, HydroPoleDataTableDefinition.Instance)
    {
    }

    protected override object[] GetValues(HydroPoleDataItem item)
    {
        return new object[]
        {
            item.TimeStamp,
            item.EntityIdentifier.Id,
            item.EntityIdentifier.ConfigurationRevision,
            item.HasMeasurement ? item.Value : null,
            item.HasMeasurement ? item.Angle : null,
            item.HasMeasurement ? item.PoleNumber : null,
            (byte)item.SeverityLevel,
            (int)item.Flags,
            item.IsSpeedAvailable ? item.Speed : null
        };
    }
}

internal class HydroBaseDataWriter : HydroDataWriter<HydroScalarDataItem>
{
    public HydroBaseDataWriter(IDbConnection connection) : base(connection, HydroScalarDataTableDefinition.Instance)
    {
    }

    protected override object[] GetValues(HydroScalarDataItem item)
    {
        return new object[]
        {
            item.TimeStamp,
            item.EntityIdentifier.Id,
            item.EntityIdentifier.ConfigurationRevision,
            item.HasMeasurement ? item.Value : null,
            (byte)item.SeverityLevel,
            (int)item.Flags,
            item.IsSpeedAvailable ? item.Speed : null
        };
    }
}

internal abstract class HydroBlobDataWriter<TItem> : HydroDataWriter<TItem>
    where TItem : HydroDataItem
{
    protected HydroBlobDataWriter(IDbConnection connection, ColumnsDataTableDefinition tableDefinition)
        : base(connection, tableDefinition)
    {
    }

    protected override object[] GetValues(TItem item)
    {
        return new object[]
        {
            item.TimeStamp,
            item.EntityIdentifier.Id,
            item.EntityIdentifier.ConfigurationRevision,
            (byte)item.SeverityLevel,
            (int)item.Flags,
            item.IsSpeedAvailable ? item.Speed : null,
            Serialize(item)
        };
    }
}

internal class HydroWaveformDataWriter : HydroBlobDataWriter<HydroWaveformDataItem>
{
    public HydroWaveformDataWriter(IDbConnection connection) : base(connection, HydroWaveformDataTableDefinition.Instance)
    {
    }
}

internal class HydroRotorDataWriter : HydroBlobDataWriter<HydroRotorDataItem>
{
    public HydroRotorDataWriter(IDbConnection connection) : base(connection, HydroRotorDataTableDefinition.Instance)
    {
    }
}

internal class HydroLayerRotorDataWriter : HydroBlobDataWriter<HydroLayerRotorDataItem>
{
    public HydroLayerRotorDataWriter(IDbConnection connection) : base(connection, HydroLayerRotorDataTableDefinition.Instance)
    {
    }
}

internal class HydroStatorShapeWaveformDataWriter : HydroBlobDataWriter<HydroStatorShapeWaveformDataItem>
{
    public HydroStatorShapeWaveformDataWriter(IDbConnection connection) : base(connection, HydroStatorShapeWaveformDataTableDefinition.Instance)
    {
    }
}
