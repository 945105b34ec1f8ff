/*
 * Decides which cached system-generated event identifiers a query on the system events table may
 * use, optionally narrowed by the filter's level constraint, and reports when the filter's
 * entities include no Database event type, so the filter can match nothing in this table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class EventSelectProcedures_Database : EventsQueryBuilder
    {
        public EventSelectProcedures_Database(IRowParser parser)
            : base(parser, SystemEventsTableDefinition.Instance)
        {
        }

        protected override IEnumerable<ILantariaEventEntityIdentifier> GetSupportedIdentifiers(EventFilterWrapper filter)
        {
            // Only the first LevelConstraint in the filter counts; without one, every
            // system-generated entity passes.
            var levelConstraint = filter.Filter.Constraints.OfType<Common.Configuration.Filters.Events.LevelConstraint>().FirstOrDefault();
            if (levelConstraint == null)
            {
                return filter.Entities.OfType<LantariaSystemGeneratedEventEntity>()
                    .Select(e => e.Identifier).ToArray();
            }

            // Keeps entities whose definition level is in the constraint's Levels; an empty Levels
            // list gives an empty array.
            return filter.Entities.OfType<LantariaSystemGeneratedEventEntity>()
                .Where(e => levelConstraint.Levels.Contains(e.Definition.Level))
                .Select(e => e.Identifier).ToArray();
        }

        /// <summary>
        /// An empty Entities list also counts as a no-result query.
        /// </summary>
        protected override bool IsNoResultQuery(EventFilterWrapper filter)
        {
            // No event type supported by database -> no result
            return !filter.Entities.Any(e => e.Type == LantariaEventType.Database);
        }
    }
}
