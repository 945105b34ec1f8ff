using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Extensions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>
    /// Abstract machinery node that can hold other machinery; adds no persisted properties of its
    /// own beyond those of MachineryConfigurationNode.
    /// </summary>
    public abstract class MachineryContainer : MachineryConfigurationNode
    {
        public static readonly PersistedElementDefinition<MachineryContainer> PersistanceDefinition = new PersistedElementDefinition<MachineryContainer>(
                "machineryContainer", new IPropertyDefinition<MachineryContainer>[] { }, MachineryConfigurationNode.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets the parent object implementing IMachineryContainer.
        /// </summary>
        [DependsOnProperty("Parent")]
        public IMachineryContainer MachineryContainerParent
        {
            get { return GetValue<IMachineryContainer>("MachineryContainerParent"); }
        }

        protected MachineryContainer()
            : base()
        {
        }

        protected MachineryContainer(Guid id)
            : base(id)
        {
        }
    }
}
