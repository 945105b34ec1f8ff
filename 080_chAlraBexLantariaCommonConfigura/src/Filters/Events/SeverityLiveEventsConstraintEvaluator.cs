/*
 * Lets non-alarm event items through unconditionally and filters alarm items by comparing their
 * SeverityTo with the constraint's levels, which are copied into a set once at construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events
{
    /// <summary>
    /// Severity live event Constraint evaluator
    /// </summary>
    public class SeverityLiveEventsConstraintEvaluator : LiveEventsConstraintEvaluator
    {
        private readonly HashSet<SeverityLevel> m_levels;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="constraint">SeverityConstraint</param>
        public SeverityLiveEventsConstraintEvaluator(SeverityConstraint constraint)
        {
            if (constraint == null)
                throw new ArgumentNullException(nameof(constraint));
            m_levels = new HashSet<SeverityLevel>();
            // A null Levels list leaves the set empty, so every alarm item then fails while
            // non-alarm items still pass.
            if (constraint.Levels != null)
            {
                foreach (var level in constraint.Levels)
                {
                    m_levels.Add(level);
                }
            }
        }

        /// <summary>
        /// Matches the constraints.
        /// </summary>
        /// <param name="item">Event item</param>
        /// <returns>True/False</returns>
        public override bool MatchConstaints(ILantariaEventItem item)
        {
            var alarmItem = item as ILantariaAlarmEventItem;
            // Matching calls the two-argument Equals on each level rather than the set's Contains,
            // so every lookup scans all levels.
            return alarmItem == null || m_levels.Any(l => l.Equals(alarmItem.SeverityTo, true));
        }
    }
}
