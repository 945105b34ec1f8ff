/*
 * Pairs each event filter constraint with an evaluator that tests a live event item against it.
 * GetEvaluator picks the evaluator by the constraint's runtime type and throws for any type it
 * does not handle.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

public abstract class LiveEventsConstraintEvaluator
{
    public abstract bool MatchConstaints(ILantariaEventItem item);
    
    public static LiveEventsConstraintEvaluator GetEvaluator(IEventFilterConstraint constraint)
    {
        if (constraint is LevelConstraint)
        {
            return new LevelLiveEventsConstraintEvaluator((LevelConstraint)constraint);
        }

        if (constraint is SeverityConstraint)
        {
            return new SeverityLiveEventsConstraintEvaluator((SeverityConstraint)constraint);
        }

        if (constraint is AcknowledgementConstraint)
        {
            return new AcknowledgementLiveEventsConstraintEvaluator((AcknowledgementConstraint)constraint);
        }

        // A null constraint fails every type test and also ends up here.
        throw new NotSupportedException();
    }
}
