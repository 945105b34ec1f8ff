/*
 * Keeps one validation rule set per concrete node type and runs those rules against nodes on
 * request. RegisterNode caches the rule set from the first node of a type and counts later
 * registrations of that type. UnregisterNode lowers that count and drops the cached entry once it
 * reaches zero. Validate looks up the rule set by the node's runtime type. All callers share the
 * single Instance, so every registration goes into the same two dictionaries.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework
{
    public class ConfigurationValidationRegistry
    {
        public static ConfigurationValidationRegistry Instance { get; } = new ConfigurationValidationRegistry();

        private readonly Dictionary<Type, ValidationRuleSet> _validationRuleSets = new Dictionary<Type, ValidationRuleSet>();

        private readonly Dictionary<Type, int> _registrationCounts = new Dictionary<Type, int>();

        private ConfigurationValidationRegistry()
        {
        }

        public void RegisterNode<T>(T node) 
            where T : IConfigurationValidable
        {
            // The key is the runtime type, not T, so a subclass passed as its base type still gets
            // its own entry; nodes registered after the first of a type do not have their rules
            // read again.
            Type type = node.GetType();
            if (!_validationRuleSets.ContainsKey(type))
            {
                _validationRuleSets[type] = node.GetValidationRules();
            }
            _registrationCounts[type] = _registrationCounts.TryGetValue(type, out int count) ? count + 1 : 1;
        }

        public void UnregisterNode<T>(T node) 
            where T : IConfigurationValidable
        {
            Type type = node.GetType();
            // Removes the entry for the type only once its last registered node is unregistered.
            if (_registrationCounts.TryGetValue(type, out int count) && count > 1)
            {
                _registrationCounts[type] = count - 1;
                return;
            }
            // Also reached for a type that was never registered, where both removals do nothing.
            _registrationCounts.Remove(type);
            _validationRuleSets.Remove(type);
        }

        public void Validate<T>(T node, ValidationResultCollection collection, ValidationContext validationContext) 
            where T : IConfigurationValidable
        {
            Type nodeType = node.GetType();
            // A node whose type has no registered rule set yields no results rather than an error.
            if (_validationRuleSets.TryGetValue(nodeType, out var validationRuleSet))
            {
                foreach (IValidationRule validationRule in validationRuleSet.Rules.Where(r => r.IsApplicable(node)))
                {
                    // Each failing applicable rule adds its own result, so one node can add
                    // several entries to the collection.
                    if (!validationRule.Validate(node, validationContext, out ValidationResult localError))
                    {
                        collection.Add(localError);
                    }
                }
            }
        }
    }
}
