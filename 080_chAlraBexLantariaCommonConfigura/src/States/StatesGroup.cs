/*
 * Abstract base for configuration nodes that group states; it adds no persisted properties of its
 * own and chains its "StatesGroup" definition to ConfigurationNode's.
 */
using System;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    public abstract class StatesGroup : ConfigurationNode
    {
        /// <summary>
        /// An empty property array and a null factory; only concrete subclasses can be created.
        /// </summary>
        public static readonly PersistedElementDefinition<StatesGroup> PersistanceDefinition =
            new PersistedElementDefinition<StatesGroup>("StatesGroup", new IPropertyDefinition<StatesGroup>[0],
                ConfigurationNode.PersistanceDefinition, null);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected StatesGroup()
        {
        }

        protected StatesGroup(Guid id) : base(id)
        {
        }
    }
}
