using System;

#if SERVER
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.HardwareScanning.Xnp;
#endif

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DifferentialExpansionCollarProcessingBlock
        : Mpc4g2QuasiStaticProcessingBlock
    {
        #region Static fields

        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionCollarProcessingBlock> PersistanceDefinition;

        public static SingleChannelProcessingBlockDescriptor Descriptor;

        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        public override Uri Image { get; } = Descriptor.Image;

        public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

        #endregion

        #region Constructors

        protected Mpc4g2DifferentialExpansionCollarProcessingBlock()
        {
        }

        protected Mpc4g2DifferentialExpansionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }

        #endregion

        static Mpc4g2DifferentialExpansionCollarProcessingBlock()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionCollarProcessingBlock>(nameof(Mpc4g2DifferentialExpansionCollarProcessingBlock),
                new IPropertyDefinition<Mpc4g2DifferentialExpansionCollarProcessingBlock>[] { }, Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

            Descriptor = new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.DifferentialExpansionCollarProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbe,
                                                        new Uri(Mpc4g2ImageAssemblyResolver.DifferentialExpansionCollar),
                                                        SignalCoupling.ProximityProbe,
                                                        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionCollarProcessingBlock,
                                                        true);
        }
    }
}
