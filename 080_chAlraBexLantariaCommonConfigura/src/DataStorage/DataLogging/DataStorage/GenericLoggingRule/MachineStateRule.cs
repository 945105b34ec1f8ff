/*
 * Abstract base for the machine-state logging rules that GenericLogging holds. It gives them a
 * shared node type, a default name and an empty child list. Its persistence definition adds no
 * properties of its own and passes no factory, only chaining to the ConfigurationNode definition.
 * The parameterless constructor turns on auto naming for new rules. The Guid constructor leaves
 * that to the persisted state.
 */
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using PD = ch.AlraBex.Lantaria.Persistance.Definitions;
using OD = ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule
{
    public abstract class MachineStateRule : ConfigurationNode
    {
        public static readonly PersistedElementDefinition<MachineStateRule> PersistanceDefinition =
            new PersistedElementDefinition<MachineStateRule>(
                "MachineStateRule",
                new OD.IPropertyDefinition<MachineStateRule>[]
                { },
                ConfigurationNode.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MachineStateRule;

        public override PD.IElementDefinition ElementDefinition => PersistanceDefinition;
        
        protected MachineStateRule()
        {
            IsAutoNaming = true;
        }

        protected MachineStateRule(Guid id) : base(id)
        {
        }

        public override string GetDefaultName()
        {
            return Localization.Packages.Common.DataManagement.MachineStateRule;
        }

        /// <summary>
        /// Adds nothing, so each rule is a leaf under its GenericLogging parent.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }
    }
}
