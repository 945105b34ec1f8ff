using System;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Represents the a signal processing block
    /// within the Mpc4g2  DualChannel - Expansion Taper Processing Block node.
    /// </summary>
    public abstract class Mpc4g2ExpansionTaperProcessingBlock : Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock
    {
        /// <summary>
        /// The persisted element definition for objects of the <see cref="Mpc4g2ExpansionTaperProcessingBlock"/> type.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2ExpansionTaperProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ExpansionTaperProcessingBlock>("Mpc4g2ExpTaperPrBl", new IPropertyDefinition<Mpc4g2ExpansionTaperProcessingBlock>[] { }, Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock.PersistanceDefinition);

        #region Properties

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Returns the first signal processing protection .
        /// </summary>
        public Mpc4g2ExpansionTaperProcessingBlockProtectionSection Protection
        {
            // The protection section is stored by key, so the getter returns whatever was last
            // set, or the stored default.
            get => GetValue<Mpc4g2ExpansionTaperProcessingBlockProtectionSection>("Protection");
            // Only derived blocks assign the section, so each concrete taper type installs its
            // matching section.
            protected set => SetValue(value, "Protection");
        }

        #endregion Properties

        /// <summary>
        /// Used when creating a new block under a dual channel, as opposed to loading one by id.
        /// </summary>
        protected Mpc4g2ExpansionTaperProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
        {
        }

        internal Mpc4g2ExpansionTaperProcessingBlock(Guid id) : base(id)
        {
        }
    }
}
