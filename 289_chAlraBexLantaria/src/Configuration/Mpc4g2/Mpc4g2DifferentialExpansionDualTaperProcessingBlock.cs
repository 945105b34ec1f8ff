/*
 * Defines the differential expansion dual taper processing block, built on two channels through an
 * Mpc4g2DualChannel or recreated from an id. Its static constructor builds a persistence
 * definition that adds nothing to the expansion dual taper base's, along with a multi-channel
 * descriptor. The block's descriptor and image come from that descriptor. The Protection property
 * reads its protection section from the stored value keyed "CFG_Protection".
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Declares a static Descriptor with new, which hides the base one. ProcessingBlockDescriptor
    /// is overridden to return this field, so callers going through the instance property get the
    /// differential expansion descriptor.
    /// </summary>
    public abstract class Mpc4g2DifferentialExpansionDualTaperProcessingBlock : Mpc4g2ExpansionDualTaperProcessingBlock
    {
        #region public properties

        /// <summary>
        /// The <see cref="IPersistedElementDefinition"/>.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionDualTaperProcessingBlock> PersistanceDefinition;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Descriptor.
        /// </summary>
        public new static MultiChannelProcessingBlockDescriptor Descriptor;

        /// <inheritdoc />
        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        /// <summary>
        /// Gets the 4G2 Differential Expansion Dual Taper protection setting.
        /// </summary>
        public Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection Protection => GetValue<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection>("CFG_Protection");

        /// <inheritdoc />
        public override Uri Image { get; } = Descriptor.Image;

        #endregion public properties

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2DifferentialExpansionDualTaperProcessingBlock"/> class.
        /// The constructor needs the two channel where the <see cref="Mpc4g2DifferentialExpansionDualTaperProcessingBlock"/> is related to.
        /// </summary>
        /// <param name="dualChannel">The <see cref="Mpc4g2DualChannel"/>.</param>
        protected Mpc4g2DifferentialExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2DifferentialExpansionDualTaperProcessingBlock"/> class
        /// with the given identifier.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        protected Mpc4g2DifferentialExpansionDualTaperProcessingBlock(Guid id) : base(id) { }

        #endregion constructor

        /// <summary>
        /// Runs before any instance exists. Instance initializers therefore find Descriptor already
        /// set when Image copies Descriptor.Image. Each instance reads the image once at
        /// construction, so a later reassignment of the public static field does not reach existing
        /// blocks.
        /// </summary>
        static Mpc4g2DifferentialExpansionDualTaperProcessingBlock()
        {
            // The empty property list means this block persists nothing beyond the expansion dual
            // taper base definition it chains to.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionDualTaperProcessingBlock>("Mpc4g2DifferentialExpansionDualTaperProcessingBlock",
                                                                                                                          [
                                                                                                                          ],
                                                                                                                          Mpc4g2ExpansionDualTaperProcessingBlock.PersistanceDefinition
                                                                                                                         );

            #region descriptor

            // The descriptor ties together the localized block name, the two-proximity-probe
            // family, a WPF pack URI for the image in the Mpc4g2 assembly, and the node type
            // identifying this block in the configuration tree.
            Descriptor = new MultiChannelProcessingBlockDescriptor(
                                                                     ProcessingBlocks.DifferentialExpansionDualTaperProcessingBlock_Name,
                                                                     ProcessingBlockFamilies.TwoProximityProbes,
                                                                     new Uri("pack://application:,,,/Mpc4g2;component/Images/IcpDualExpansion214.png"),
                                                                     Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionDualTaperProcessingBlock
                                                                  );

            #endregion descriptor
        }
    }
}
