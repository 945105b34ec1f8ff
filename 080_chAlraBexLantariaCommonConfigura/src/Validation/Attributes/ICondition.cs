/*
 * Condition data for attribute-based validation: a flag for whether the condition is used, plus a
 * property name, a comparison value and a logical operation. The three settable members carry
 * suppressions because the attribute mechanism is marked for retirement in favor of the newer
 * validation framework.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface ICondition
    {
        bool UseCondition { get; }

        [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
        string Property { get; set; }

        [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
        object Value { get; set; }

        /// <summary>
        /// LogicalOperation includes None as its zero value, so an unset Operation reads as None.
        /// </summary>
        [SuppressMessage("Minor Code Smell", "S1133:Deprecated code should be removed", Justification = "The ValidationAttribute mechanism is being retired and replaced with subscribable validation rules in the ConfigurationValidationFramework.")]
        LogicalOperation Operation { get; set; }
    }
}
