/*
 * Builds the SQL for reading events from one table. The SQL is assembled from string-table
 * fragments together with the column and table names of a table definition. One overload selects
 * rows for explicit item identifiers, with three parameters per identifier. The other turns an
 * event filter into a single query. That query combines an optional row limit, one where-subclause
 * per supported constraint, an identifier clause grouped by definition, and an optional ordering.
 * Parameter values are collected in the base class's shared Parameters list while the text is
 * built. Each placeholder is therefore added in the same order as its parameter.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System.Data;
using System.Collections.Generic;
using System;
using System.Text;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal abstract class EventsQueryBuilder : QueryBuilder<EventFilterWrapper, ILantariaEventItemIdentifier>
    {
        /// <summary>
        /// Supplies the id, revision, timestamp and table names, and the entity type used by
        /// IsSupported. The constructor refuses a null definition.
        /// </summary>
        private readonly EventsTableDefinition m_tableDefinition;

        public override String IdColumnName
        {
            get
            {
                return m_tableDefinition.IdColumnName;
            }
        }

        public override String RevisionColumnName
        {
            get
            {
                return m_tableDefinition.RevisionColumnName;
            }
        }

        public override String TableName
        {
            get
            {
                return m_tableDefinition.TableName;
            }
        }

        protected EventsQueryBuilder(IRowParser parser, EventsTableDefinition tableDefinition)
            : base(parser)
        {
            if (tableDefinition == null)
            {
                throw new ArgumentNullException(StringTable.Get(43325));
            }

            m_tableDefinition = tableDefinition;
        }

        public override IEnumerable<Query> GetQueries(IEnumerable<ILantariaEventItemIdentifier> identifiers)
        {
            if (identifiers == null)
            {
                throw new ArgumentNullException(StringTable.Get(43469));
            }

            // An empty identifier sequence is rejected here. An empty or null list never reaches
            // the where clause.
            if (!identifiers.Any())
            {
                throw new ArgumentException(StringTable.Get(43481), StringTable.Get(43469));
            }

            var result = new List<Query>();

            // The shared parameter list is cleared first, so only this query's parameters are
            // added to it.
            Parameters.Clear();

            var queryCommand = new StringBuilder();

            queryCommand.Append(StringTable.Get(43501));
            queryCommand.Append(GetFields(false));
            queryCommand.Append(StringTable.Get(43509));
            queryCommand.Append(TableName);

            string whereClause = BuildWhereClause(identifiers);

            // If the where clause comes back empty, an empty list is returned and no unrestricted
            // select is produced.
            if (whereClause.Equals(string.Empty))
            {
                return result;
            }

            queryCommand.Append(whereClause);

            result.Add(new Query(queryCommand.ToString(), Parameters, Parser, CommandType.Text, false));

            return result;
        }

        public override bool IsSupported(ILantariaEntity dataEntity)
        {
            // Subtypes of the definition's entity type are accepted too. A null entity returns
            // false.
            return m_tableDefinition.EntityType.IsInstanceOfType(dataEntity);
        }

        protected override IEnumerable<Query> GetQueries(EventFilterWrapper filter, bool headerOnly)
        {
            var queryCommand = new StringBuilder();

            queryCommand.Append(StringTable.Get(43518));
            // GetTopClause returns null when no row limit applies, and appending null adds
            // nothing.
            queryCommand.Append(GetTopClause(filter.Filter.Constraints));
            queryCommand.Append(GetFields(headerOnly));
            queryCommand.Append(StringTable.Get(43398));
            queryCommand.Append(TableName);
            queryCommand.Append(StringTable.Get(43407));
            queryCommand.Append(StringTable.Get(43416));

            var whereSubClauses = new List<string>();

            foreach (var constraint in filter.Filter.Constraints)
            {
                if (IsSupportedConstraint(constraint))
                {
                    // A single supported constraint that can match nothing cancels the whole query
                    // with null. Examples are an absolute-time constraint with no periods, or an
                    // acknowledgement constraint with neither flag set.
                    if (IsNoResultQuery(constraint))
                    {
                        return null;
                    }

                    String whereSubClause = GetWhereSubClause(constraint);
                    // Constraints that add no condition give a null or empty subclause and are
                    // left out. Examples are a most-recent constraint, or an acknowledgement
                    // constraint with both flags set.
                    if (!string.IsNullOrEmpty(whereSubClause))
                    {
                        whereSubClauses.Add(whereSubClause);
                    }
                }
            }

            var supportedIdentifiers = GetSupportedIdentifiers(filter);

            // With no supported entities there is no query at all, instead of a query with no
            // identifier restriction.
            if (!supportedIdentifiers.Any())
            {
                return null;
            }

            whereSubClauses.Add(GetIdentifiersClause(supportedIdentifiers, Parameters));

            // The identifier clause was just added, so at least one subclause is always present
            // here.
            if ((whereSubClauses.Any()))
            {
                queryCommand.Append(StringTable.Get(43432));
                // Each subclause is wrapped in opening and closing fragments, with the separator
                // only between them. For example, two subclauses give open, c0, close, separator,
                // open, c1, close.
                for (int i = 0; i < whereSubClauses.Count; i++)
                {
                    queryCommand.Append(StringTable.Get(43440));
                    queryCommand.Append(whereSubClauses[i]);
                    queryCommand.Append(StringTable.Get(43446));
                    if ((i < whereSubClauses.Count - 1))
                    {
                        queryCommand.Append(StringTable.Get(43444));
                    }
                }
            }

            queryCommand.Append(GetOrderByClause(filter));

            // Parameters are copied with ToArray, so the query keeps its own snapshot of the
            // shared list.
            return new[]
                   {
                    new Query(queryCommand.ToString(), Parameters.ToArray(), Parser, CommandType.Text, false)
                   };
        }

        protected virtual bool CheckFilter(EventFilterWrapper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(StringTable.Get(43454));
            }

            return filter.EntityIdentifiers.Any();
        }

        protected virtual String GetFields(bool headerOnly)
        {
            return StringTable.Get(43079);
        }

        protected virtual IEnumerable<ILantariaEventEntityIdentifier> GetSupportedIdentifiers(EventFilterWrapper filter)
        {
            // ToArray evaluates the filter once, so the Any check and the clause builder see the
            // same identifiers.
            return filter.Entities.Where(IsSupported).Select(e => e.Identifier).ToArray();
        }

        protected virtual String GetIdentifiersClause(IEnumerable<ILantariaEventEntityIdentifier> identifiers,
                                                      List<ParameterInformation> parameters)
        {
            var queryCommand = new StringBuilder();

            // Identifiers are grouped by DefinitionId, with groups in order of first appearance.
            // For example, ids with definitions A, A, B give a group of two and a group of one.
            // They add 1+2 and 1+1 parameters, and 2 and 1 placeholders.
            foreach (var definitionGroup in identifiers.GroupBy(i => i.DefinitionId))
            {
                if (queryCommand.Length > 0)
                {
                    queryCommand.Append(StringTable.Get(43077));
                }

                queryCommand.Append(StringTable.Get(43080));

                // The definition parameter is added before the node ids. This matches its
                // placeholder, which comes before the repeated node-id placeholders.
                parameters.Add(new ParameterInformation(StringTable.Get(43135), definitionGroup.Key));

                var count = definitionGroup.Count();

                // Exactly one placeholder is emitted per identifier in the group, joined by the
                // separator fragment, so placeholders and parameters stay equal in number.
                queryCommand.Append(String.Join(StringTable.Get(43009), Enumerable.Repeat(StringTable.Get(43015), count)));

                foreach (var identifier in definitionGroup)
                {
                    parameters.Add(new ParameterInformation(StringTable.Get(43013),
                                                            identifier.ConfigurationNodeId));
                }

                queryCommand.Append(StringTable.Get(43033));
            }

            return queryCommand.ToString();
        }

        protected virtual bool IsSupportedConstraint(IEventFilterConstraint constraint)
        {
            // Only these four constraint types are handled. IsNoResultQuery and GetWhereSubClause
            // throw for any other type, so an override here needs matching overrides there.
            return constraint is AbsoluteTimeConstraint || constraint is RelativeTimeConstraint || constraint is AcknowledgementConstraint || constraint is MostRecentConstraint;
        }

        protected virtual bool IsNoResultQuery(IEventFilterConstraint constraint)
        {
            if (constraint is AbsoluteTimeConstraint)
            {
                return !(((AbsoluteTimeConstraint)constraint).Periods.Any());
            }

            if (constraint is RelativeTimeConstraint)
            {
                return false;
            }

            if (constraint is AcknowledgementConstraint)
            {
                var acknowledgementConstraint = (AcknowledgementConstraint) constraint;

                return (!acknowledgementConstraint.Acknowledged && !acknowledgementConstraint.NotAcknowledged);
            }

            if (constraint is MostRecentConstraint)
            {
                return false;
            }

            throw new NotSupportedException();
        }

        protected virtual String GetOrderByClause(EventFilterWrapper filter)
        {
            // Only the first most-recent constraint with a Count above zero counts. Without one,
            // null is returned and no ordering is added.
            var mostRecentConstraint = (from constraint in filter.Filter.Constraints
                                        where IsSupportedConstraint(constraint) && constraint is MostRecentConstraint &&
                                              ((MostRecentConstraint) constraint).Count > 0
                                        select constraint).Cast<MostRecentConstraint>().FirstOrDefault();

            if ( mostRecentConstraint == null)
            {
                return null;
            }

            return StringTable.Get(43037);
        }

        protected virtual String GetWhereSubClause(IEventFilterConstraint constraint)
        {
            if (constraint is AbsoluteTimeConstraint)
            {
                return GetAbsoluteTimeSubClause((AbsoluteTimeConstraint)constraint);
            }

            if (constraint is RelativeTimeConstraint)
            {
                return GetRelativeTimeSubClause((RelativeTimeConstraint)constraint);
            }

            if (constraint is AcknowledgementConstraint)
            {
                return GetAcknowledgementStateSubClause((AcknowledgementConstraint)constraint);
            }

            if (constraint is MostRecentConstraint)
            {
                return null;
            }

            throw new NotSupportedException();
        }

        private String GetTopClause(IEnumerable<IEventFilterConstraint> constraints)
        {
            // The Count is written into the text directly instead of as a parameter. For example,
            // Count 50 gives the first fragment, then 50, then the second fragment.
            return constraints
                   .Where(constraint => IsSupportedConstraint(constraint) && constraint is MostRecentConstraint && ((MostRecentConstraint) constraint).Count > 0)
                   .Select(constraint => StringTable.Get(44874) + ((MostRecentConstraint) constraint).Count + StringTable.Get(44877)).FirstOrDefault();
        }

        private String BuildWhereClause(IEnumerable<ILantariaEventItemIdentifier> identifiers)
        {
            var queryCommand = new StringBuilder();

            queryCommand.Append(StringTable.Get(43067));

            bool headCriteria = true;

            // The separator goes before every identifier except the first, so three identifiers
            // give two separators.
            foreach (var identifier in identifiers)
            {
                if (!headCriteria)
                {
                    queryCommand.Append(StringTable.Get(43203));
                }

                headCriteria = false;

                queryCommand.Append(StringTable.Get(43206));
                queryCommand.Append(IdColumnName);
                queryCommand.Append(StringTable.Get(43204));

                // Each identifier adds three parameters in fixed order: node id, timestamp,
                // definition id. For example, three identifiers give nine parameters.
                Parameters.Add(new ParameterInformation(IdColumnName,
                                                        identifier.EntityIdentifier.ConfigurationNodeId));

                Parameters.Add(new ParameterInformation(m_tableDefinition.TimestampColumnName,
                                                        identifier.TimeStamp));

                Parameters.Add(new ParameterInformation(StringTable.Get(43255),
                                                        identifier.EntityIdentifier.DefinitionId));
            }

            return queryCommand.ToString();
        }

        private static String GetAcknowledgementStateSubClause(AcknowledgementConstraint constraint)
        {
            // Wanting both acknowledged and unacknowledged events means no restriction, so no
            // subclause is produced.
            if (constraint.Acknowledged && constraint.NotAcknowledged)
            {
                return null;
            }

            if (constraint.Acknowledged)
            {
                return StringTable.Get(43138);
            }

            if (constraint.NotAcknowledged)
            {
                return StringTable.Get(43172);
            }

            // Reached only when neither flag is set. GetQueries never gets here, because
            // IsNoResultQuery has already returned null for that case.
            throw new NotSupportedException();
        }
    }
}
