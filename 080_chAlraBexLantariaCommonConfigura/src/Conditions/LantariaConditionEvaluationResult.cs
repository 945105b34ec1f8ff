/*
 * Three-way condition outcome; Matching is 0, so default(LantariaConditionEvaluationResult) is
 * Matching.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions;

public enum LantariaConditionEvaluationResult
{
    Matching,
    NotMatching,
    Unknown
}
