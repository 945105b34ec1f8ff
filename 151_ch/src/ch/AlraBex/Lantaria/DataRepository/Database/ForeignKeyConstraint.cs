using System.Text;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class ForeignKeyConstraint
	{
		private readonly string[] m_foreignKeyColumns;

		private readonly string[] m_primaryKeyColumns;

		public ITableDefinition PrimaryTable { get; }

		public ForeignKeyConstraint(ITableDefinition primaryTable, string[] foreignKeyColumns, string[] primaryKeyColumns)
		{
			if (primaryTable == null)
			{
				throw new ArgumentNullException(nameof(primaryTable));
			}
			if (foreignKeyColumns == null)
			{
				throw new ArgumentNullException(nameof(foreignKeyColumns));
			}
			if (primaryKeyColumns == null)
			{
				throw new ArgumentNullException(nameof(primaryKeyColumns));
			}
			if (foreignKeyColumns.Length == 0 || foreignKeyColumns.Length != primaryKeyColumns.Length)
			{
				throw new ArgumentException(nameof(foreignKeyColumns));
			}
			PrimaryTable = primaryTable;
			m_foreignKeyColumns = foreignKeyColumns;
			m_primaryKeyColumns = primaryKeyColumns;
		}

		public string BuildInnerJoinClause(string primaryTableAlias, string foreignTableName)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(" INNER JOIN {0} {1} ON ", PrimaryTable.TableName, primaryTableAlias);
			for (int i = 0; i < m_foreignKeyColumns.Length; i++)
			{
				if (i > 0)
				{
					sb.Append(" AND ");
				}
				sb.AppendFormat("{0}.{1} = {2}.{3}", primaryTableAlias, m_primaryKeyColumns[i], foreignTableName, m_foreignKeyColumns[i]);
			}
			return sb.ToString();
		}
	}
}
