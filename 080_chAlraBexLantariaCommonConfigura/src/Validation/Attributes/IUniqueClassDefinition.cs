/*
 * Class-level uniqueness settings: which property must be unique, in which scope, whether case
 * matters and whether the search recurses; only SearchRecursive carries the deprecation
 * suppression.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface IUniqueClassDefinition
    {
        string Property { get; }

        string Scope { get; }

        bool CaseSensitive { get; }

        [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
        bool SearchRecursive { get; }
    }
}
