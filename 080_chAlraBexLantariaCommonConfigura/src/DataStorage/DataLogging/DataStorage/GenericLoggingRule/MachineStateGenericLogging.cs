/*
 * Extends the three-rule generic logging node with the name of a machine state, so that logging is
 * tied to one state. The state name is persisted on top of the GenericLogging definition.
 * Validation requires it to be non-empty and to match the name of an active machine state found
 * under the root machinery container. Children, node type and the at-least-one-active-rule warning
 * come from GenericLogging.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Linq;
using PD = ch.AlraBex.Lantaria.Persistance.Definitions;
using OD = ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.DataManagement), "MachineStateGenericLogging")]
    public class MachineStateGenericLogging : GenericLogging
    {
        /// <summary>
        /// Chaining to GenericLogging.PersistanceDefinition keeps the three rules persisted. Only
        /// MachineState is added at this level.
        /// </summary>
        public static readonly PersistedElementDefinition<MachineStateGenericLogging> PersistanceDefinition =
            new PersistedElementDefinition<MachineStateGenericLogging>(
                "MachineStateGenericLogging",
                new OD.IPropertyDefinition<MachineStateGenericLogging>[]
                {
                    new PD.ObjectDefinition<MachineStateGenericLogging, string>(
                        "MachineState",
                        n => n.MachineState,
                        (n, v) => n.MachineState = v, 
                        true)
                },
                id => new MachineStateGenericLogging(id),
                GenericLogging.PersistanceDefinition);

        public override PD.IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.DataManagement), "MachineState")]
        public string MachineState
        {
            get => GetValue<string>("MachineState");
            set => SetValue(value, "MachineState");
        }

        /// <summary>
        /// The implicit base call to GenericLogging() creates the three rules first. MachineState
        /// starts empty, which fails the empty-string check until a state is chosen.
        /// </summary>
        public MachineStateGenericLogging()
        {
            IsAutoNaming = true;
            MachineState = string.Empty;
        }

        public MachineStateGenericLogging(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Combines two ActivationError checks with all rules from GenericLogging.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRules = base.GetValidationRules();

            var rules = new IValidationRule[]
            {
                new StringEmptyValidationRule<MachineStateGenericLogging>(
                    ValidationResultLevel.ActivationError,
                    r => r.MachineState),
                new AllowedValuesValidationRule<MachineStateGenericLogging, string>(
                    ValidationResultLevel.ActivationError,
                    r => r.MachineState,
                    r => ((IMachineryContainer)r.Parent.Root).MachineryContainerChildren
                        .SelectMany(c => c.FindAllChildrenOfType<IMachineState>())
                        .Where(ms => ms.IsActive)
                        .Select(ms => ms.Name).Distinct(),
                    _ => Localization.Packages.Common.DataManagement.NoMatchingMachineState,
                    machineStateGenericLogging => !string.IsNullOrEmpty(machineStateGenericLogging.MachineState))
            };

            return new ValidationRuleSet(GetType(), rules, baseRules);
        }

        public override string GetDefaultName()
        {
            return Localization.Packages.Common.DataManagement.MachineStateGenericLogging;
        }
    }
}
