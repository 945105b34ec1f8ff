/*
 * Validation tree node exposing an active flag, its own rule set, and children of the same
 * interface to recurse into.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;

public interface IConfigurationValidable
{
    bool IsActive { get; }
    ValidationFramework.Rules.ValidationRuleSet GetValidationRules();
    IEnumerable<IConfigurationValidable> GetChildren();
}
