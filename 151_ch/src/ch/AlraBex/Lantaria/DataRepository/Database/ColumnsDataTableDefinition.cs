using System.Data;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class ColumnsDataTableDefinition : DataTableDefinition
	{
		private readonly List<DataTableColumn> m_columns;

		public IList<DataTableColumn> Columns => m_columns.AsReadOnly();

		public override string TimestampColumnName => m_columns[0].Name;

		public override string IdColumnName => m_columns[1].Name;

		public override string RevisionColumnName => m_columns[2].Name;

		protected ColumnsDataTableDefinition(params DataTableColumn[] columns)
		{
			if (columns == null)
			{
				throw new ArgumentNullException(nameof(columns));
			}
			if (columns.Length < 3)
			{
				throw new ArgumentException(nameof(columns));
			}
			m_columns = columns.ToList();
		}

		public string Column(string name)
		{
			DataTableColumn column = m_columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
			if (column == null)
			{
				throw new ArgumentException(name + " is not a column of " + TableName, nameof(name));
			}
			return column.Name;
		}

		public string GetInsertCommandText()
		{
			return "INSERT INTO " + TableName + " (" + string.Join(", ", m_columns.Select(c => c.Name)) + ") VALUES (" + string.Join(", ", m_columns.Select(c => "?")) + ")";
		}

		public void AddInsertParameters(SACommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			foreach (DataTableColumn column in m_columns)
			{
				command.Parameters.Add(new SAParameter(column.Name, column.DbType));
			}
		}

		public void AddWritingColumns(DataTable table)
		{
			if (table == null)
			{
				throw new ArgumentNullException(nameof(table));
			}
			foreach (DataTableColumn column in m_columns)
			{
				table.Columns.Add(column.Name, column.DataType);
			}
		}
	}
}
