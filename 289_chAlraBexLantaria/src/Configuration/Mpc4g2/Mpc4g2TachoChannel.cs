/*
 * Tacho variant of the Mpc4g2 single channel, adding typed views of the inherited input channel
 * and processing block.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2TachoChannel_ClassName")]
    public class Mpc4g2TachoChannel : Mpc4g2SingleChannel
    {
        /// <summary>
        /// Adds no stored properties; inherited INPUT_CHANNEL comes from the single-channel parent
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2TachoChannel> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2TachoChannel>(
                "MPC4G2_TACHO_CHANNEL",
                new IPropertyDefinition<Mpc4g2DynamicChannel>[] { }, 
                id => new Mpc4g2TachoChannel(id),
                Mpc4g2SingleChannel.PersistanceDefinition, null);

        /// <summary>
        /// A cast of the base property: null stays null, but an input channel of another type
        /// throws InvalidCastException.
        /// </summary>
        public IMpc4g2TachoInputChannel TachoInputChannel => (IMpc4g2TachoInputChannel)InputChannel;

        /// <summary>
        /// Same cast pattern on ProcessingBlock; this throws unless the block is an
        /// Mpc4g2SpeedProcessingBlock or null.
        /// </summary>
        public Mpc4g2SpeedProcessingBlock SpeedProcessingBlock => (Mpc4g2SpeedProcessingBlock)ProcessingBlock;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2TachoChannel;

        public Mpc4g2TachoChannel() { }

        internal Mpc4g2TachoChannel(Guid id) : base(id) { }
    }
}
