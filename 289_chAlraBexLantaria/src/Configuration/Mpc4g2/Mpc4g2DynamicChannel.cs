/*
 * Concrete dynamic variant of the Mpc4g2 single channel; it adds no persisted properties and
 * differs from its base only by persistence tag and node type.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2DynamicChannel_ClassName")]
    public class Mpc4g2DynamicChannel : Mpc4g2SingleChannel
    {
        /// <summary>
        /// The empty property array means nothing extra is stored; the single-channel definition
        /// passed as parent carries INPUT_CHANNEL, and the lambda rebuilds an instance from its
        /// stored Guid.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DynamicChannel> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DynamicChannel>(
                "MPC4G2_DYNAMIC_CHANNEL",
                new IPropertyDefinition<Mpc4g2DynamicChannel>[] { },
                id => new Mpc4g2DynamicChannel(id),
                Mpc4g2SingleChannel.PersistanceDefinition, null);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// This node type overrides the single-channel one, so the node is reported as dynamic
        /// rather than generic single.
        /// </summary>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicChannel;

        public Mpc4g2DynamicChannel() { }

        public Mpc4g2DynamicChannel(Guid id) : base(id) { }
    }
}
