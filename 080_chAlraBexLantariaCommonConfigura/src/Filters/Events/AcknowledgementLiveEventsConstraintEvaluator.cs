/*
 * Turns the acknowledgement constraint's two booleans into one flag value at construction, then
 * filters live event items by their Acknowledged state. The constraint is read only in the
 * constructor, so changing it later has no effect on this evaluator.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events
{
    /// <summary>
    /// Acknowledgement live event constraint evaluator
    /// </summary>
    public class AcknowledgementLiveEventsConstraintEvaluator : LiveEventsConstraintEvaluator
    {
        [Flags]
        private enum Filter
        {
            /// <summary>
            /// All is the union of both flags, so it is the value DetermineFilter builds when both
            /// constraint booleans are set.
            /// </summary>
            All = Acknowledged | NotAcknowlged,
            Acknowledged = 1,
            NotAcknowlged = 2,
            None = 0
        }

        private readonly Filter m_filter;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="constraint">AcknowledgementConstraint</param>
        public AcknowledgementLiveEventsConstraintEvaluator(AcknowledgementConstraint constraint)
        {
            if (constraint == null)
                throw new ArgumentNullException(nameof(constraint));
            m_filter = DetermineFilter(constraint);
        }

        /// <summary>
        /// Matches the constaints.
        /// </summary>
        /// <param name="item">Event item</param>
        /// <returns>True/False</returns>
        public override bool MatchConstaints(ILantariaEventItem item)
        {
            // DetermineFilter only produces 0 to 3, and each has a case, so a constraint with
            // neither boolean set rejects every item.
            switch (m_filter)
            {
                case Filter.All:
                    return true;
                case Filter.Acknowledged:
                    return item.Acknowledged;
                case Filter.NotAcknowlged:
                    return !item.Acknowledged;
                case Filter.None:
                    return false;
                default:
                    throw new NotSupportedException();
            }
        }

        private static Filter DetermineFilter(AcknowledgementConstraint constraint)
        {
            // Example: Acknowledged true and NotAcknowledged true gives 1 | 2 = 3, which is All
            // and matches every item; both false stays None, which is 0.
            var filter = constraint.Acknowledged ? Filter.Acknowledged : Filter.None;
            if (constraint.NotAcknowledged)
            {
                filter |= Filter.NotAcknowlged;
            }
            return filter;
        }
    }
}
