/*
 * Six comparison operators for validators, with Equal as the default zero value.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public enum ComparisonOperator
    {
        Equal,
        NotEqual,
        Less,
        LessOrEqual,
        Greater,
        GreaterOrEquals
    }
}
