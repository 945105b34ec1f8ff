using System;
using System.Collections.Generic;
using System.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	internal abstract class DmsExtractedDataWriter : DatabaseBaseWriterWithBulkInsert
	{
		private const int BULK_INSERT_BATCH_SIZE = 1000;

		protected override int MaxBufferSize => BULK_INSERT_BATCH_SIZE;

		protected DmsExtractedDataWriter(IDbConnection connection, string tableName)
			: base(connection, tableName)
		{
			InitializeBulkObjects();
		}

		protected abstract void FillColumns(DataTable table);

		protected abstract void UpdateColumnIndexes(Dictionary<string, int> columnIndexes);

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
	}
}
