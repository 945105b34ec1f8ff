/*
 * Integer minimum and maximum lengths used by attribute-based string validation. Both members
 * carry the deprecation suppression, which marks them as part of the mechanism being retired.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface IStringLengthDefinition
    {
        [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
        int Min { get; }

        [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
        int Max { get; }
    }
}
