/*
 * Float bounds whose inclusive flags decide whether each end value itself is accepted.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface IRangeDefinition
    {
        float Min { get; }

        bool MinInclusive { get; }

        float Max { get; }

        bool MaxInclusive { get; }
    }
}
