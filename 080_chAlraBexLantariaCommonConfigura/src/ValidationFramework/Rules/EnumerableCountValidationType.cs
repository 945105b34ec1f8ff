/*
 * Ways a validation rule can check an enumerable's element count.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public enum EnumerableCountValidationType
    {
        MaximumCount,

        MinimumCount,

        Count,

        NotEquals
    }
}
