/*
 * Ways a validation rule can compare enumerables, from containment and equality to uniqueness,
 * numbered explicitly from 0 to 7.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public enum EnumerableComparisonType
    {
        ContainsAll = 0,

        ContainsOne = 1,

        DoNotContains = 2,

        Equals = 3,

        Equivalent = 4,

        IsUnique = 5,

        CollectionRightContainsLeft = 6,

        SourceEnumerableMembersMustBeFrom = 7
    }
}
