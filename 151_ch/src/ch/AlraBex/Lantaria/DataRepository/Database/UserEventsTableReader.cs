/*
 * Adapts the shared events query builder to the user events table. A filter that names no
 * StatusEventEntity entity is reported as a query with no result. Level constraints are accepted
 * and turned into an IN clause on the level column, and all other constraints go to the base class
 * for the support check, the empty-result check and the WHERE text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class UserEventsTableReader : EventsQueryBuilder
    {
        public UserEventsTableReader(IRowParser parser)
            : base(parser, UserEventsTableDefinition.Instance)
        {
        }

        protected override Boolean IsNoResultQuery(EventFilterWrapper filter)
        {
            // True when no entity in the filter has type StatusEventEntity, including a filter
            // with no entities at all.
            return !filter.Entities.Any(e => e.Type == LantariaEventType.StatusEventEntity);
        }

        protected override Boolean IsNoResultQuery(IEventFilterConstraint constraint)
        {
            if (constraint is LevelConstraint)
            {
                // A level constraint that lists no levels can match nothing;
                // GetLevelConstraintSubClause throws for that case, so it is reported here as no
                // result.
                return !((LevelConstraint)constraint).Levels.Any();
            }
            return base.IsNoResultQuery(constraint);
        }

        protected override Boolean IsSupportedConstraint(IEventFilterConstraint constraint)
        {
            return constraint is LevelConstraint || base.IsSupportedConstraint(constraint);
        }

        protected override String GetWhereSubClause(IEventFilterConstraint constraint)
        {
            if (constraint is LevelConstraint)
            {
                return UserEventsTableReader.GetLevelConstraintSubClause((LevelConstraint)constraint);
            }
            return base.GetWhereSubClause(constraint);
        }

        private static String GetLevelConstraintSubClause(LevelConstraint constraint)
        {
            // Duplicates are dropped before counting. If every LantariaEventLevel value is listed,
            // no restriction is needed and null is returned. Otherwise the distinct levels are
            // cast to integers, so levels stored as 1 and 3 give " and " plus the level column
            // name plus " in (1, 3)".
            IEnumerable<LantariaEventLevel> levelQuery = constraint.Levels.Distinct();
            if (levelQuery.Count() == Enum.GetValues(typeof(LantariaEventLevel)).Length)
            {
                return null;
            }
            else if (levelQuery.Any())
            {
                return " and " + SAEventTableAccess.LEVEL_COLUMN_NAME + " in (" + String.Join(", ", levelQuery.Select(l => (Int32)l)) + ")";
            }

            throw new NotSupportedException();
        }
    }
}
