using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class QueryBuilder<TFilter, TIdentifier> where TFilter : class
	{
		protected readonly List<ParameterInformation> Parameters = new List<ParameterInformation>();

		public IRowParser Parser { get; }

		public abstract string IdColumnName { get; }

		public abstract string RevisionColumnName { get; }

		public abstract string TableName { get; }

		public virtual string TimestampColumnName => null;

		protected QueryBuilder(IRowParser parser)
		{
			if (parser == null)
			{
				throw new ArgumentNullException(nameof(parser));
			}
			Parser = parser;
		}

		public abstract bool IsSupported(ILantariaEntity entity);

		public abstract IEnumerable<Query> GetQueries(IEnumerable<TIdentifier> identifiers);

		protected abstract IEnumerable<Query> GetQueries(TFilter filter, bool headerOnly);

		public IEnumerable<Query> GetQueries(IEnumerable<ILantariaItemIdentifier> identifiers)
		{
			if (identifiers == null)
			{
				throw new ArgumentNullException(nameof(identifiers));
			}
			return GetQueries(identifiers.OfType<TIdentifier>().ToArray());
		}

		public QueryBatch GetQueryBatch(TFilter filter, bool headerOnly)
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
			Parameters.Clear();
			IEnumerable<Query> queries = GetQueries(filter, headerOnly);
			if (queries != null)
			{
				foreach (Query query in queries)
				{
					batch.AddQuery(query);
				}
			}
			return batch;
		}

		protected virtual bool IsNoResultQuery(TFilter filter)
		{
			return false;
		}

		protected virtual string GetAbsoluteTimeSubClause(AbsoluteTimeConstraint constraint)
		{
			string column = GetTimestampColumnName();
			StringBuilder subClauseBuilder = new StringBuilder();
			foreach (TimeRange period in constraint.Periods)
			{
				if (subClauseBuilder.Length > 0)
				{
					subClauseBuilder.Append(" OR ");
				}
				subClauseBuilder.Append("( " + column + " >= ? AND " + column + " <= ? )");
				Parameters.Add(new ParameterInformation("@PMIN", period.Min));
				Parameters.Add(new ParameterInformation("@PMAX", period.Max));
			}
			return subClauseBuilder.ToString();
		}

		protected virtual string GetRelativeTimeSubClause(RelativeTimeConstraint constraint)
		{
			string column = GetTimestampColumnName();
			DateTime maximumDate = constraint.ToDate ?? LantariaEnvironment.Instance.Now;
			DateTime minimumDate = (maximumDate > new DateTime(constraint.Duration.Ticks)) ? (maximumDate - constraint.Duration) : DateTime.MinValue;
			Parameters.Add(new ParameterInformation("@PMIN", minimumDate));
			Parameters.Add(new ParameterInformation("@PMAX", maximumDate));
			return "( " + column + " >= ? AND " + column + " <= ? )";
		}

		private string GetTimestampColumnName()
		{
			string column = TimestampColumnName;
			if (string.IsNullOrEmpty(column))
			{
				throw new NotSupportedException();
			}
			return column;
		}
	}
}
