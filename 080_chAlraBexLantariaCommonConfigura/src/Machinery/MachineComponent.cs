/*
 * Abstract base for machinery nodes that belong either to a specific Machine or directly to a
 * MachineTrain parent. It uses that link to choose the parent it reports for traversal and to
 * resolve its rotation direction. The Machine reference is persisted as the "machine" property on
 * top of the inherited machinery node definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    public abstract class MachineComponent : MachineryConfigurationNode
    {
        public static readonly PersistedElementDefinition<MachineComponent> PersistanceDefinition;

        static MachineComponent()
        {
            // No factory is passed because the class is abstract, and the definition chains to
            // MachineryConfigurationNode.PersistanceDefinition so inherited points are persisted
            // too.
            PersistanceDefinition = new PersistedElementDefinition<MachineComponent>(
                "machineComponent",
                new[]
                {
                    new ObjectDefinition<MachineComponent, Machine>("machine", n => n.Machine, (n, v) => n.Machine = v, false)
                },
                MachineryConfigurationNode.PersistanceDefinition);
        }

        [DependsOnProperty("Parent")]
        public MachineTrain MachineTrain
        {
            // Null when the parent is not a MachineTrain, including while the component has no
            // parent.
            get { return this.Parent as MachineTrain; }
        }

        public Machine Machine
        {
            get { return GetValue<Machine>("Machine"); }
            set { SetValue(value, "Machine"); }
        }

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.MachineComponent; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        protected MachineComponent() : base()
        {
        }

        protected MachineComponent(Guid id) : base(id)
        {
        }

        /// <summary>
        /// An assigned Machine is the only parent reported; the owning train is reported only when
        /// no Machine is set.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            if (this.Machine != null)
            {
                parents.Add(this.Machine);
            }
            else
            {
                parents.Add(this.MachineTrain);
            }
        }

        /// <summary>
        /// Rotation comes from the Machine if one is set, otherwise from the train's custom
        /// direction, and falls back to Unknown when the parent is not a MachineTrain.
        /// </summary>
        public override RotationDirection GetMachineryRotationDirection()
        {
            if (Machine != null)
            {
                return Machine.RotationDirection;
            }

            return MachineTrain?.CustomRotationDirection ?? RotationDirection.Unknown;
        }
    }
}
