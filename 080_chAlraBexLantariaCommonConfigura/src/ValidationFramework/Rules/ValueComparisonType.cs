/*
 * Value comparison operators for validation rules, numbered explicitly from Greater as 0 to
 * NotEquals as 5.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public enum ValueComparisonType
    {
        Greater = 0,

        GreaterOrEquals = 1,

        Equals = 2,

        LessOrEquals = 3,

        Less = 4,

        NotEquals = 5
    }
}
