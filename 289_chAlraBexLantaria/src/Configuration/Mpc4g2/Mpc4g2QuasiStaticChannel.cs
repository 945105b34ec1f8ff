/*
 * Quasi-static variant of the Mpc4g2 single channel, storing no properties of its own and
 * distinguished only by its persistence tag and node type.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2QuasiStaticChannel_ClassName")]
    public class Mpc4g2QuasiStaticChannel : Mpc4g2SingleChannel
    {
        /// <summary>
        /// Chains to the single-channel definition, which holds INPUT_CHANNEL; the lambda recreates
        /// a loaded instance from its Guid.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticChannel> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2QuasiStaticChannel>(
                "MPC4G2_QUASI_STATIC_CHANNEL",
                new IPropertyDefinition<Mpc4g2QuasiStaticChannel>[] { },
                id => new Mpc4g2QuasiStaticChannel(id), 
                Mpc4g2SingleChannel.PersistanceDefinition, null);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticChannel;

        public Mpc4g2QuasiStaticChannel() { }

        /// <summary>
        /// Internal, so outside the assembly only the parameterless constructor is available.
        /// </summary>
        internal Mpc4g2QuasiStaticChannel(Guid id) : base(id) { }
    }
}
