using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Defines the way to build the queries to retrieve information from the SQL database specific to states.
    /// </summary>
    internal class StateLogsDatabaseQueryBuilder : QueryBuilder<StateFilterWrapper, ILantariaStateItemIdentifier>
    {
        /// <summary>
        /// Gets the table name to be used in the queries.
        /// </summary>
        /// <value> The table name to be used in the queries. </value>
        public override string TableName
        {
            get { return StatesTableDefinition.Instance.TableName; }
        }

        /// <summary>
        /// Gets the id column name to be used in the queries. The id column is the primary key column of the table.
        /// </summary>
        /// <value> The id column name to be used in the queries. </value>
        public override string IdColumnName
        {
            get { return StatesTableDefinition.Instance.IdColumnName; }
        }

        /// <summary>
        /// Gets the revision column name to be used in the queries.
        /// </summary>
        /// <value> The revision column name to be used in the queries. </value>
        public override string RevisionColumnName
        {
            get { return StatesTableDefinition.Instance.RevisionColumnName; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StateLogsDatabaseQueryBuilder" /> class.
        /// </summary>
        /// <param name="parser"> The parser. </param>
        public StateLogsDatabaseQueryBuilder(IRowParser parser)
            : base(parser)
        {
        }

        /// <summary>
        /// Determines whether the <see cref="ILantariaItem" /> data entity is supported.
        /// </summary>
        /// <param name="dataEntity"> The data entity to check.  </param>
        /// <exception cref="ArgumentNullException">dataEntity</exception>
        /// <returns>
        ///   <c>true</c> if [is supported] [the specified data entity]; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsSupported(ILantariaEntity dataEntity)
        {
            return StatesTableDefinition.Instance.EntityType.IsInstanceOfType(dataEntity);
        }

        /// <summary>
        /// Creates the queries from the specified filter.
        /// </summary>
        /// <param name="identifiers"> The identifiers of the item for which the queries should be created. Cannot be null. </param>
        /// <returns> One or more queries.</returns>
        public override IEnumerable<Query> GetQueries(IEnumerable<ILantariaStateItemIdentifier> identifiers)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates the queries from the specified filter.
        /// </summary>
        /// <param name="filter"> The component. </param>
        /// <param name="headerOnly"> A flag to indicate that the query has to be done_without the binary content, used for table view. </param>
        /// <returns> One or more queries. </returns>
        protected override IEnumerable<Query> GetQueries(StateFilterWrapper filter, bool headerOnly)
        {
            // The clause order is fixed: optional TOP, fields, FROM, WHERE, optional ORDER BY,
            // then the OPTION clause. Parameters are appended to Parameters in the
            // same order their placeholders appear, so sub clauses must be built in the order they
            // are joined.
            var selectWhereClauseBuilder = new StringBuilder();
            selectWhereClauseBuilder.Append("SELECT ");

            // Only the first MostRecentConstraint is used for TOP; any further ones are ignored
            // here and produce no WHERE text.
            var mostRecentConstraint = filter.Filter.Constraints.OfType<MostRecentConstraint>().FirstOrDefault();
            if (mostRecentConstraint != null)
            {
                // The "TOP X" SQL statement is equivalent to the "LIMIT X" statement in the other DBMS. 
                selectWhereClauseBuilder.Append("TOP " + mostRecentConstraint.Count + " ");
            }

            selectWhereClauseBuilder.Append(GetFields(headerOnly));

            selectWhereClauseBuilder.Append(" FROM ");
            selectWhereClauseBuilder.Append(TableName);

            var whereSubClauses = new List<string>();

            foreach (var constraint in filter.Filter.Constraints)
            {
                if (IsSupportedConstraint(constraint))
                {
                    // A single constraint that can match nothing, such as an empty period list or
                    // an empty state value list, makes the whole query unnecessary, so null is
                    // returned instead of a query.
                    if (IsNoResultQuery(constraint))
                    {
                        return null;
                    }

                    string whereSubClause = GetWhereSubClause(constraint);

                    // Constraints that only shape the select, such as the most recent count, yield
                    // an empty sub clause and add no WHERE term.
                    if (!string.IsNullOrEmpty(whereSubClause))
                    {
                        whereSubClauses.Add(whereSubClause);
                    }
                }
            }

            // This runs after the constraint loop, so parameters from constraint sub clauses are
            // already in Parameters before the identifier parameters are appended.
            IEnumerable<ILantariaStateEntityIdentifier> identifiers = GetSupportedIdentifiers(filter);
            if (!identifiers.Any())
            {
                /* We do not need query the database since there is no entity to be queried */
                return null;
            }

            // The identifier clause is always added, so the WHERE section is never empty once this
            // point is reached.
            whereSubClauses.Add(GetIdentifiersClause(identifiers, Parameters));

            if (whereSubClauses.Any())
            {
                selectWhereClauseBuilder.Append(" WHERE ");

                // Each sub clause is wrapped in parentheses before being joined with AND, so the
                // OR terms inside a sub clause cannot bind across constraints.
                for (int i = 0; i < whereSubClauses.Count; i++)
                {
                    selectWhereClauseBuilder.Append("( ");
                    selectWhereClauseBuilder.Append(whereSubClauses[i]);
                    selectWhereClauseBuilder.Append(" )");
                    if (i < whereSubClauses.Count - 1)
                    {
                        selectWhereClauseBuilder.Append(" AND ");
                    }
                }
            }

            // Without a most recent count the rows are ordered newest first and the optimizer is
            // asked to favour returning all rows rather than the first few.
            if (mostRecentConstraint == null)
            {
                selectWhereClauseBuilder.Append(" ORDER BY timestamp_begin DESC ");
            }

            // With a most recent count the descending timestamp index is forced so TOP picks the
            // newest rows; otherwise the ascending timestamp index is used.
            selectWhereClauseBuilder.Append(mostRecentConstraint != null ? " OPTION(FORCE INDEX (idx_timestamp_desc))" : " OPTION(FORCE INDEX (idx_timestamp), OPTIMIZER_GOAL = ALLROWS)");

            var query = new Query(selectWhereClauseBuilder.ToString(), Parameters.ToArray(), this.Parser, CommandType.Text, false);

            return new[] { query };
        }

        /// <summary>
        /// Method to return the Identifier SQL clause. Can be override by Recording query to optimize Query Time
        /// </summary>
        /// <param name="identifiers"> The identifier list</param>
        /// <param name="parameters"> The parameter list to which the identifier parameters are added</param>
        /// <returns> A string SQL clause</returns>
        protected virtual string GetIdentifiersClause(IEnumerable<ILantariaStateEntityIdentifier> identifiers, List<ParameterInformation> parameters)
        {
            var identifiersClauseBuilder = new StringBuilder();

            // Identifiers are grouped by configuration node, producing one parenthesised group per
            // node joined with OR. For example two definitions under node 7 and one under node 9
            // give two groups, adding the parameters @PCN, @PID, @PID, @PCN, @PID in that order.
            foreach (var identifierByConfigurationNodeIds in identifiers.GroupBy(i => i.Id))
            {
                if (identifiersClauseBuilder.Length > 0)
                {
                    identifiersClauseBuilder.Append(" OR ");
                }

                identifiersClauseBuilder.Append(" ( configuration_node_id = ? AND definition_id IN ( ");

                // The node parameter is added before the definition parameters of its group,
                // matching the order of its placeholder.
                parameters.Add(new ParameterInformation("@PCN", identifierByConfigurationNodeIds.Key));

                int wrappedIdentifiersCount = identifierByConfigurationNodeIds.Count();
                // One placeholder is written per identifier in the group so the placeholder
                // count equals the number of parameters added below.
                identifiersClauseBuilder.Append(string.Join(" , ", Enumerable.Repeat("?", wrappedIdentifiersCount)));

                foreach (var identifier in identifierByConfigurationNodeIds)
                {
                    parameters.Add(new ParameterInformation("@PID", identifier.DefinitionId));
                }

                identifiersClauseBuilder.Append(" ) ) ");
            }

            return identifiersClauseBuilder.ToString();
        }

        /// <summary>
        /// Method to return the remote SQL fields list. Can be overrided in the Recording Query to optimize Query time.
        /// </summary>
        /// <param name="headerOnly"> The header only flag, true, only the header fields are returned, false, all fields are returned</param>
        /// <returns> A string with the Fields </returns>
        protected virtual string GetFields(bool headerOnly)
        {
            // The field order must match the column index constants in the row parser, which read
            // the fields by position from 0 to 5; headerOnly does not change the list here.
            return "timestamp_begin, configuration_node_id, configuration_node_revision, definition_id, state_value_id, timestamp_end";
        }

        /// <summary>
        /// Determines whether a no result is required for the specified item.
        /// </summary>
        /// <param name="filter"> The item. </param>
        /// <returns> True if there is no result, false otherwise. </returns>
        protected override bool IsNoResultQuery(StateFilterWrapper filter)
        {
            return !filter.EntityIdentifiers.Any();
        }

        /// <summary>
        /// Determines whether a no result is required for the specified item.
        /// </summary>
        /// <param name="constraint"> The constraint to test. </param>
        /// <returns> True if there is no result, false otherwise. </returns>
        protected virtual bool IsNoResultQuery(IStatesFilterConstraint constraint)
        {
            // Absolute and state value constraints with an empty list can match nothing. Relative
            // and most recent constraints always may return rows.
            if (constraint is AbsoluteTimeConstraint)
            {
                return !((AbsoluteTimeConstraint)constraint).Periods.Any();
            }

            if (constraint is RelativeTimeConstraint)
            {
                return false;
            }
            if (constraint is MostRecentConstraint)
            {
                return false;
            }
            if (constraint is StateValuesConstraint)
            {
                return !((StateValuesConstraint)constraint).StateValues.Any();
            }

            // Any other constraint type throws, so IsSupportedConstraint must be checked first.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the supported measurements.
        /// </summary>
        /// <param name="filter"> The item. </param>
        /// <returns> The measurements. </returns>
        protected virtual IEnumerable<ILantariaStateEntityIdentifier> GetSupportedIdentifiers(StateFilterWrapper filter)
        {
            var statesItems = new List<ILantariaStateEntityIdentifier>();

            // Entities whose type does not match the states table are silently skipped; an empty
            // result makes GetQueries return null.
            foreach (var entity in filter.Entities)
            {
                if (IsSupported(entity))
                {
                    statesItems.Add(entity.Identifier);
                }
            }

            return statesItems.ToArray();
        }

        /// <summary>
        /// Gets a flag indicating whether the specified constraint is supported.
        /// </summary>
        /// <param name="constraint"> The constraint to test. </param>
        /// <returns> True if the constraint is supported, false otherwise. </returns>
        protected virtual bool IsSupportedConstraint(IStatesFilterConstraint constraint)
        {
            return constraint is AbsoluteTimeConstraint ||
                   constraint is RelativeTimeConstraint ||
                   constraint is MostRecentConstraint ||
                   constraint is StateValuesConstraint;
        }

        /// <summary>
        /// Gets the SQL sub clause for the specified constraint.
        /// </summary>
        /// <param name="constraint"> The constraint. It can be an <see cref="AbsoluteTimeConstraint" /> or a <see cref="RelativeTimeConstraint" />. </param>
        /// <returns> The SQL sub clause. </returns>
        protected virtual string GetWhereSubClause(IStatesFilterConstraint constraint)
        {
            if (constraint is AbsoluteTimeConstraint)
            {
                return GetAbsoluteTimeSubClause((AbsoluteTimeConstraint)constraint);
            }

            if (constraint is RelativeTimeConstraint)
            {
                return GetRelativeTimeSubClause((RelativeTimeConstraint)constraint);
            }
            if (constraint is MostRecentConstraint)
            {
                return string.Empty;
            }
            if (constraint is StateValuesConstraint)
            {
                return GetStateValuesConstraintSubClause((StateValuesConstraint)constraint);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the network SQL sub clause for absolute time constraint.
        /// </summary>
        /// <param name="constraint"> The constraint. </param>
        /// <returns> The SQL sub clause. </returns>
        protected override string GetAbsoluteTimeSubClause(AbsoluteTimeConstraint constraint)
        {
            var subClauseBuilder = new StringBuilder();

            // Each period adds three OR terms: a begin inside the period, an end inside the
            // period, or a state spanning the whole period, including a still-open state whose end
            // is null. Each term adds its minimum and maximum parameters in placeholder order, six
            // per period.
            foreach (TimeRange period in constraint.Periods)
            {
                if (subClauseBuilder.Length > 0)
                {
                    subClauseBuilder.Append(" OR ");
                }

                subClauseBuilder.Append("(");
                subClauseBuilder.Append(" ( timestamp_begin >= ? AND timestamp_begin <= ? ) ");
                Parameters.Add(new ParameterInformation("@PMIN", period.Min));
                Parameters.Add(new ParameterInformation("@PMAX", period.Max));
                subClauseBuilder.Append(" OR ");
                subClauseBuilder.Append(" ( timestamp_end >= ? AND timestamp_end <= ? ) ");
                Parameters.Add(new ParameterInformation("@PMIN", period.Min));
                Parameters.Add(new ParameterInformation("@PMAX", period.Max));
                subClauseBuilder.Append(" OR ");
                subClauseBuilder.Append(" ( timestamp_begin < ? AND ( timestamp_end IS NULL OR timestamp_end > ? ) ) ");
                Parameters.Add(new ParameterInformation("@PMIN", period.Min));
                Parameters.Add(new ParameterInformation("@PMAX", period.Max));
                subClauseBuilder.Append(")");
            }

            return subClauseBuilder.ToString();
        }

        /// <summary>
        /// Gets the network SQL sub clause for relative time constraint.
        /// </summary>
        /// <param name="constraint"> The constraint. </param>
        /// <returns> The SQL sub clause. </returns>
        protected override string GetRelativeTimeSubClause(RelativeTimeConstraint constraint)
        {
            var subClauseBuilder = new StringBuilder();

            // Without an end date the window ends now.
            var maximumDate = constraint.ToDate ?? LantariaEnvironment.Instance.Now;
            DateTime minimumDate;
            // The subtraction is only done when it cannot underflow; a duration longer than the
            // time elapsed since DateTime.MinValue clamps the start to DateTime.MinValue. For
            // example a duration of 10000 years always clamps.
            if (constraint.Duration.Ticks <= DateTime.MaxValue.Ticks && maximumDate > new DateTime(constraint.Duration.Ticks))
            {
                minimumDate = maximumDate - constraint.Duration;
            }
            else
            {
                minimumDate = DateTime.MinValue;
            }

            // The same three overlap terms as for absolute periods are used, with six parameters
            // added in placeholder order.
            subClauseBuilder.Append("( ( timestamp_begin >= ? AND timestamp_begin <= ? ) ");
            Parameters.Add(new ParameterInformation("@PMIN", minimumDate));
            Parameters.Add(new ParameterInformation("@PMAX", maximumDate));
            subClauseBuilder.Append(" OR ");
            subClauseBuilder.Append(" ( timestamp_end >= ? AND timestamp_end <= ? ) ");
            Parameters.Add(new ParameterInformation("@PMIN", minimumDate));
            Parameters.Add(new ParameterInformation("@PMAX", maximumDate));
            subClauseBuilder.Append(" OR ");
            subClauseBuilder.Append(" ( timestamp_begin < ? AND ( timestamp_end IS NULL OR timestamp_end > ? ) ) )");
            Parameters.Add(new ParameterInformation("@PMIN", minimumDate));
            Parameters.Add(new ParameterInformation("@PMAX", maximumDate));

            return subClauseBuilder.ToString();
        }

        /// <summary>
        /// Gets the states value constraint sub clause.
        /// </summary>
        /// <param name="constraint"> The constraint. </param>
        /// <returns> The SQL sub clause. </returns>
        private string GetStateValuesConstraintSubClause(StateValuesConstraint constraint)
        {
            // One placeholder per state value, matched by one parameter per value added in the
            // same enumeration order.
            var results = "state_value_id IN ( " + string.Join(" , ", constraint.StateValues.Select(c => "?")) + " )";

            foreach (var stateValue in constraint.StateValues)
            {
                Parameters.Add(new ParameterInformation("@PVALUES", stateValue.Id));
            }

            return results;
        }
    }
}
