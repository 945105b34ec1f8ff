/*
 * Writes DMS scalar data items into the scalar table in one of two ways. One path buffers rows in
 * the base class's bulk-copy DataTable and flushes when the buffer is full. The other runs a
 * prepared insert command right away. Both paths write the same eight values: nulls stand in for a
 * missing measurement or speed, and priority is always zero. Column positions cached by
 * UpdateColumnIndexes drive both FillDataRow and the buffer-to-command mapping. Close releases the
 * base resources and then the prepared command.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

internal class DmsScalarDataWriter : DmsExtractedDataWriter
{
	/// <summary>
	/// Positions of each written column in the bulk-copy buffer, cached so that filling a row needs
	/// no string lookups.
	/// </summary>
	private int m_timestampColumnIndex;

	private int m_idColumnIndex;

	private int m_revisionColumnIndex;

	private int m_valueColumnIndex;

	private int m_severitylevelColumnIndex;

	/// <summary>
	/// Prepared insert used only by the immediate path; it is created in the constructor and
	/// released by Close.
	/// </summary>
	private SACommand m_insertCommand;

	private int m_speedValueColumnIndex;

	private int m_priorityColumnIndex;

	private int m_flagsColumnIndex;

	public DmsScalarDataWriter(IDbConnection connection)
		: base(connection, DmsScalarDataTableDefinition.Instance.TableName)
	{
		// The base constructor has already run at this point, so Connection is available to create
		// the command.
		BuildInsertCommand();
	}

	public override void Close()
	{
		// Base resources are closed first; the null check makes a second Close harmless.
		base.Close();
		if (m_insertCommand != null)
		{
			m_insertCommand.Dispose();
			m_insertCommand = null;
		}
	}

	protected override void FillColumns(DataTable table)
	{
		DmsScalarDataTableDefinition.Instance.AddWritingColumns(table);
	}

	/// <summary>
	/// A key missing from the dictionary throws KeyNotFoundException, so every column added by
	/// FillColumns must be present.
	/// </summary>
	protected override void UpdateColumnIndexes(Dictionary<string, int> columnIndexes)
	{
		m_timestampColumnIndex = columnIndexes[global::StringTable.Get(39224)];
		m_idColumnIndex = columnIndexes[global::StringTable.Get(39202)];
		m_revisionColumnIndex = columnIndexes[global::StringTable.Get(39207)];
		m_valueColumnIndex = columnIndexes[global::StringTable.Get(39214)];
		m_severitylevelColumnIndex = columnIndexes[global::StringTable.Get(39188)];
		m_speedValueColumnIndex = columnIndexes[global::StringTable.Get(39170)];
		m_priorityColumnIndex = columnIndexes[global::StringTable.Get(39183)];
		m_flagsColumnIndex = columnIndexes[global::StringTable.Get(39670)];
	}

	protected override SACommand GetInsertCommand()
	{
		return m_insertCommand;
	}

	/// <summary>
	/// Pairs command parameter i with buffer column bufferColumnIndex[i], matching by position
	/// because the name arrays are null. The order must match the parameter order in
	/// WriteImmediate: timestamp, id, revision, value, severity, speed, priority, flags. The method
	/// returns 8.
	/// </summary>
	protected override int GetBufferCommandMapping(out string[] commandColumnNames, out int[] commandColumnIndex, out string[] bufferColumnNames, out int[] bufferColumnIndex)
	{
		commandColumnNames = null;
		bufferColumnNames = null;
		commandColumnIndex = new int[8] { 0, 1, 2, 3, 4, 5, 6, 7 };
		bufferColumnIndex = new int[8] { m_timestampColumnIndex, m_idColumnIndex, m_revisionColumnIndex, m_valueColumnIndex, m_severitylevelColumnIndex, m_speedValueColumnIndex, m_priorityColumnIndex, m_flagsColumnIndex };
		return commandColumnIndex.Length;
	}

	protected override void FillDataRow(DataRow row, ILantariaDataItem item)
	{
		// The as cast turns an item of any other type into null, which the private overload then
		// rejects with ArgumentNullException.
		FillDataRow(row, item as DmsScalarDataItem);
	}

	internal void Write(DmsScalarDataItem item, bool useBulk)
	{
		if (useBulk)
		{
			// The lock is taken on a local copy, so Monitor.Exit releases exactly the object that
			// was entered.
			DataTable bulkCopyBuffer = m_bulkCopyBuffer;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(bulkCopyBuffer, ref lockTaken);
				DataRow row = m_bulkCopyBuffer.NewRow();
				FillDataRow(row, item);
				m_bulkCopyBuffer.Rows.Add(row);
				// The flush happens while the lock is still held, so no rows are added during
				// WriteBuffer. For example, with MaxBufferSize 500, adding the 500th row triggers
				// the flush.
				if (m_bulkCopyBuffer.Rows.Count >= base.MaxBufferSize)
				{
					WriteBuffer();
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(bulkCopyBuffer);
				}
			}
		}
		else
		{
			SAConnection connection = Connection;
			bool lockTaken2 = false;
			try
			{
				// Immediate inserts are serialized on the connection, so two threads cannot
				// overwrite the shared command's parameters during one execution.
				Monitor.Enter(connection, ref lockTaken2);
				WriteImmediate(item);
			}
			finally
			{
				if (lockTaken2)
				{
					Monitor.Exit(connection);
				}
			}
		}
	}

	private void WriteImmediate(DmsScalarDataItem item)
	{
		m_insertCommand.Parameters[0].Value = item.TimeStamp;
		m_insertCommand.Parameters[1].Value = item.EntityIdentifier.Id;
		m_insertCommand.Parameters[2].Value = item.EntityIdentifier.ConfigurationRevision;
		m_insertCommand.Parameters[3].Value = item.HasMeasurement ? item.Value : DBNull.Value;
		m_insertCommand.Parameters[4].Value = (byte)item.SeverityLevel;
		// As in the buffered path, Value and Flags are null without a measurement, and Speed is
		// null when IsSpeedAvailable is false.
		m_insertCommand.Parameters[5].Value = item.IsSpeedAvailable ? item.Speed : DBNull.Value;
		// Priority is always 0, as in the bulk path.
		m_insertCommand.Parameters[6].Value = 0;
		m_insertCommand.Parameters[7].Value = item.HasMeasurement ? item.Flags : DBNull.Value;
		DatabaseBaseWriterWithBulkInsert.ExecuteInsertCatchingPrimaryNotUnique(m_insertCommand, global::StringTable.Get(39676), item);
	}

	private void BuildInsertCommand()
	{
		m_insertCommand = Connection.CreateCommand();
		// CommandTimeout is measured in seconds, so each insert may run for up to ten minutes.
		m_insertCommand.CommandTimeout = 600;
		m_insertCommand.CommandType = CommandType.Text;
		m_insertCommand.Parameters.Clear();
		m_insertCommand.CommandText = DmsScalarDataTableDefinition.Instance.GetInsertCommandText();
		DmsScalarDataTableDefinition.Instance.AddInsertParameters(m_insertCommand);
		// Prepare runs after the text and the parameters are set, so the prepared statement
		// reflects both.
		m_insertCommand.Prepare();
	}

	private void FillDataRow(DataRow row, DmsScalarDataItem item)
	{
		if (row == null)
		{
			throw new ArgumentNullException(global::StringTable.Get(39657));
		}
		if (item == null)
		{
			throw new ArgumentNullException(global::StringTable.Get(39661));
		}
		// Values are written through the cached indexes, so UpdateColumnIndexes must have run
		// against this buffer's columns beforehand.
		row[m_timestampColumnIndex] = item.TimeStamp;
		row[m_idColumnIndex] = item.EntityIdentifier.Id;
		row[m_revisionColumnIndex] = item.EntityIdentifier.ConfigurationRevision;
		if (item.HasMeasurement)
		{
			row[m_valueColumnIndex] = item.Value;
			row[m_flagsColumnIndex] = item.Flags;
		}
		else
		{
			row[m_valueColumnIndex] = DBNull.Value;
			row[m_flagsColumnIndex] = DBNull.Value;
		}
		if (item.IsSpeedAvailable)
		{
			row[m_speedValueColumnIndex] = item.Speed;
		}
		else
		{
			row[m_speedValueColumnIndex] = DBNull.Value;
		}
		// SeverityLevel is narrowed to byte, the same cast the immediate path applies.
		row[m_severitylevelColumnIndex] = (byte)item.SeverityLevel;
		row[m_priorityColumnIndex] = 0;
	}
}
