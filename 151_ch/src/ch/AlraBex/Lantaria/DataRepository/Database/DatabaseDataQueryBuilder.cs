using System.Data;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class DatabaseDataQueryBuilder : QueryBuilder<DataFilterWrapper, ILantariaDataItemIdentifier>
	{
		private readonly DataTableDefinition m_tableDefinition;

		public DataTableDefinition TableDefinition => m_tableDefinition;

		public override string IdColumnName => m_tableDefinition.IdColumnName;

		public override string RevisionColumnName => m_tableDefinition.RevisionColumnName;

		public override string TableName => m_tableDefinition.TableName;

		public override string TimestampColumnName => m_tableDefinition.TimestampColumnName;

		protected DatabaseDataQueryBuilder(IRowParser parser, DataTableDefinition tableDefinition)
			: base(parser)
		{
			if (tableDefinition == null)
			{
				throw new ArgumentNullException(nameof(tableDefinition));
			}
			m_tableDefinition = tableDefinition;
		}

		public override bool IsSupported(ILantariaEntity dataEntity)
		{
			return dataEntity != null && m_tableDefinition.EntityType.IsInstanceOfType(dataEntity);
		}

		protected virtual bool IsLightData(IDataEntity entity)
		{
			return false;
		}

		protected virtual string GetFields(IDataEntity entity, bool headerOnly)
		{
			return "*";
		}

		public override IEnumerable<Query> GetQueries(IEnumerable<ILantariaDataItemIdentifier> identifiers)
		{
			if (identifiers == null)
			{
				throw new ArgumentNullException(nameof(identifiers));
			}
			List<Query> result = new List<Query>();
			foreach (ILantariaDataItemIdentifier identifier in identifiers)
			{
				List<ParameterInformation> parameters = new List<ParameterInformation>
				{
					new ParameterInformation("@PID", identifier.EntityIdentifier.Id),
					new ParameterInformation("@PREV", identifier.EntityIdentifier.ConfigurationRevision),
					new ParameterInformation("@PTS", identifier.TimeStamp)
				};
				string commandText = "SELECT * FROM " + TableName + " WHERE " + IdColumnName + " = ? AND " + RevisionColumnName + " = ? AND " + TimestampColumnName + " = ?";
				result.Add(new Query(commandText, parameters, Parser, CommandType.Text, false));
			}
			return result;
		}

		protected override IEnumerable<Query> GetQueries(DataFilterWrapper filter, bool headerOnly)
		{
			List<Query> result = new List<Query>();
			MostRecentConstraint mostRecentConstraint = filter.Filter.Constraints.OfType<MostRecentConstraint>().FirstOrDefault();
			foreach (IDataEntity entity in GetSupportedEntities(filter))
			{
				Parameters.Clear();
				string whereClause = GetWhereClause(filter, entity);
				if (whereClause == null)
				{
					continue;
				}
				StringBuilder builder = new StringBuilder("SELECT ");
				if (mostRecentConstraint != null)
				{
					builder.Append("TOP " + mostRecentConstraint.Count + " ");
				}
				builder.Append(GetFields(entity, headerOnly && !IsLightData(entity)));
				builder.Append(" FROM " + TableName + " WHERE " + whereClause);
				builder.Append(" ORDER BY " + TimestampColumnName + ((mostRecentConstraint != null) ? " DESC" : " ASC"));
				result.Add(new Query(builder.ToString(), Parameters.ToArray(), Parser, CommandType.Text, false));
			}
			return result;
		}

		public QueryBatch GetExistDataQueryBatch(DataFilterWrapper filter)
		{
			return GetAggregateQueryBatch(filter, "SELECT TOP 1 1 FROM ");
		}

		public QueryBatch GetCountDataQueryBatch(DataFilterWrapper filter)
		{
			return GetAggregateQueryBatch(filter, "SELECT COUNT(*) FROM ");
		}

		protected override bool IsNoResultQuery(DataFilterWrapper filter)
		{
			return !filter.EntityIdentifiers.Any();
		}

		protected IEnumerable<IDataEntity> GetSupportedEntities(DataFilterWrapper filter)
		{
			return filter.Entities.Where(IsSupported).ToArray();
		}

		private QueryBatch GetAggregateQueryBatch(DataFilterWrapper filter, string selectText)
		{
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}
			QueryBatch batch = new QueryBatch();
			if (IsNoResultQuery(filter))
			{
				return batch;
			}
			foreach (IDataEntity entity in GetSupportedEntities(filter))
			{
				Parameters.Clear();
				string whereClause = GetWhereClause(filter, entity);
				if (whereClause != null)
				{
					batch.AddQuery(new Query(selectText + TableName + " WHERE " + whereClause, Parameters.ToArray(), Parser, CommandType.Text, false));
				}
			}
			return batch;
		}

		private string GetWhereClause(DataFilterWrapper filter, IDataEntity entity)
		{
			List<string> subClauses = new List<string>();
			Parameters.Add(new ParameterInformation("@PID", entity.Identifier.Id));
			subClauses.Add(IdColumnName + " = ?");
			IEnumerable<IDataFilterConstraint> constraints = filter.Filter.Constraints;
			if (filter.Filter.DataEntityConstraints != null && filter.Filter.DataEntityConstraints.TryGetValue(entity.Identifier, out ICollection<IDataFilterConstraint> entityConstraints))
			{
				constraints = constraints.Concat(entityConstraints);
			}
			foreach (IDataFilterConstraint constraint in constraints)
			{
				if (constraint is AbsoluteTimeConstraint absoluteTimeConstraint)
				{
					if (!absoluteTimeConstraint.Periods.Any())
					{
						return null;
					}
					subClauses.Add(GetAbsoluteTimeSubClause(absoluteTimeConstraint));
				}
				else if (constraint is RelativeTimeConstraint relativeTimeConstraint)
				{
					subClauses.Add(GetRelativeTimeSubClause(relativeTimeConstraint));
				}
				else if (constraint is RevisionConstraint revisionConstraint)
				{
					Parameters.Add(new ParameterInformation("@PREV", revisionConstraint.Revision));
					subClauses.Add(RevisionColumnName + " = ?");
				}
			}
			return "( " + string.Join(" ) AND ( ", subClauses) + " )";
		}
	}
}
