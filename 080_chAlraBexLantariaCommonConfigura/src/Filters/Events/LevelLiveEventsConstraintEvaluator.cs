using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events
{
    /// <summary>
    /// live event constraint evaluator based on a <see cref="LevelConstraint"/>.
    /// </summary>
    public class LevelLiveEventsConstraintEvaluator : LiveEventsConstraintEvaluator
    {
        /// <summary>
        /// Copied once at construction, so later changes to the constraint's level list do not
        /// affect this evaluator.
        /// </summary>
        private readonly HashSet<LantariaEventLevel> m_levels;

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelLiveEventsConstraintEvaluator"/> class.
        /// </summary>
        /// <param name="constraint">The level constraint</param>
        public LevelLiveEventsConstraintEvaluator(LevelConstraint constraint)
        {
            if (constraint == null)
                throw new ArgumentNullException(nameof(constraint));
            m_levels = new HashSet<LantariaEventLevel>();
            // A null level list is treated as empty: then only alarm events match.
            if (constraint.Levels != null)
            {
                foreach (var level in constraint.Levels)
                {
                    m_levels.Add(level);
                }
            }
        }

        /// <summary>
        /// Matches the constaints.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True/False</returns>
        public override bool MatchConstaints(ILantariaEventItem item)
        {
            // Alarm events always pass; the level filter applies only to non-alarm events.
            return item is ILantariaAlarmEventItem || m_levels.Contains(item.Level);
        }
    }
}
