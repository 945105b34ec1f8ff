using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	internal abstract class XmcDatabaseWriter : DatabaseBaseWriterWithBulkInsert, IDatabaseSubDataWriter
	{
		private const int BULK_INSERT_BATCH_SIZE = 1000;

		protected readonly string m_insertCommandTextBase;

		protected override int MaxBufferSize => BULK_INSERT_BATCH_SIZE;

		protected XmcDatabaseWriter(IDbConnection connection, string tableName)
			: base(connection, tableName)
		{
			m_insertCommandTextBase = "Writing " + tableName;
			InitializeBulkObjects();
		}

		protected abstract void FillColumns(DataTable table);

		protected abstract void UpdateColumnIndexes(Dictionary<string, int> columnIndexes);

		protected abstract void WriteImmediate(XmcStaticDataItem staticDataItem);

		protected override void InitializeBuffers()
		{
			m_bulkCopyBuffer = new DataTable(TableName);
			FillColumns(m_bulkCopyBuffer);
			FileDataTable = m_bulkCopyBuffer.Clone();
			Dictionary<string, int> columnIndexes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			foreach (DataColumn column in m_bulkCopyBuffer.Columns)
			{
				columnIndexes[column.ColumnName] = column.Ordinal;
			}
			UpdateColumnIndexes(columnIndexes);
		}

		public void Write(ILantariaDataItem item, bool bulkCopyPerformed)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			if (bulkCopyPerformed)
			{
				DataTable bulkCopyBuffer = m_bulkCopyBuffer;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(bulkCopyBuffer, ref lockTaken);
					DataRow row = m_bulkCopyBuffer.NewRow();
					FillDataRow(row, item);
					m_bulkCopyBuffer.Rows.Add(row);
					if (m_bulkCopyBuffer.Rows.Count >= MaxBufferSize)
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
					Monitor.Enter(connection, ref lockTaken2);
					WriteImmediate((XmcStaticDataItem)item);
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
	}
}
