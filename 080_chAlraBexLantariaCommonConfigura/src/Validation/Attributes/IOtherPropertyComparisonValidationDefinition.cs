/*
 * Names another property and the logical operation used to compare against it.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface IOtherPropertyComparisonValidationDefinition
    {
        string OtherPropertyName { get; }

        LogicalOperation Operation { get; }
    }
}
