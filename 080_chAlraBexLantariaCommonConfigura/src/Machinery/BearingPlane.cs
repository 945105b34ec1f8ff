using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>   Bearing plane instance. </summary>
    public class BearingPlane : MachineComponent
    {
        /// <summary>   Persistence definition. </summary>
        public static readonly Lantaria.Persistance.Definitions.PersistedElementDefinition<BearingPlane> PersistanceDefinition =
            new Lantaria.Persistance.Definitions.PersistedElementDefinition<BearingPlane>(
                "BearingPlanetest",
                id => new BearingPlane(id),
                parentDefinition: MachineComponent.PersistanceDefinition);

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.BearingPlane;

        /// <inheritdoc />
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public BearingPlane() { }

        /// <inheritdoc />
        private BearingPlane(Guid id) : base(id) { }
    }
}
