/*
 * Defines an abstract dual processing block that combines two temperature sensor channels. Its
 * behaviour depends on a Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection, read
 * with GetValue. That section supplies the X and Y blocks used for the activation state and the
 * contextual point names, and it is appended as the last child node. The static constructor sets
 * up a persistence definition with no properties of its own, chained to Mpc4g2DualProcessingBlock.
 * It also sets up the shared descriptor that supplies the name, family, image and node type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock : Mpc4g2DualProcessingBlock
    {
        public static readonly PersistedElementDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock>
            PersistanceDefinition;

        /// <summary>
        /// Public, static and writable. It is assigned in the static constructor, which runs before
        /// any instance initializer reads it for Image.
        /// </summary>
        public static MultiChannelProcessingBlockDescriptor Descriptor;

        public Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection Protection => GetValue<
            Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection>();

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;
        /// <summary>
        /// Reads Protection without a null check, so the protection section must be present
        /// whenever the activation state is queried.
        /// </summary>
        public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Protection.XProcessingBlock, Protection.YProcessingBlock, Parent);

        /// <summary>
        /// Copied from Descriptor once per instance at construction. Reassigning Descriptor later
        /// does not change the Image of existing blocks.
        /// </summary>
        public override Uri Image { get; } = Descriptor.Image;


        static Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock>(
                nameof(Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock),
                Array.Empty<IPropertyDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock>>(),
                Mpc4g2DualProcessingBlock.PersistanceDefinition,
                null);
            Descriptor = new MultiChannelProcessingBlockDescriptor(
                ProcessingBlocks.DeltaQuasiStaticTemperatureProcessingBlock_Name,
                ProcessingBlockFamilies.TwoTemperatureSensors,
                new Uri("resource:///Images/DeltaQuasiStaticTemperatureProcessingBlock.png"),
                Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock);
        }

        protected Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock()
        {
        }

        protected Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
        {
            return Protection;
        }

        /// <summary>
        /// Only the channel being pasted is checked: its processing block must be a quasi-static
        /// temperature block. A null channel or block gives false, and destinationSlot is ignored.
        /// </summary>
        public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
        {
            return channelToPaste?.ProcessingBlock is Mpc4g2QuasiStaticTemperatureProcessingBlock;
        }

        /// <summary>
        /// Builds a new dictionary on each call. A missing X or Y block appears as a null value
        /// under its key.
        /// </summary>
        public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return new Dictionary<ContextualPointName, ISinglePoint>
            {
                {Mpc4g2ConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, Protection.XProcessingBlock},
                {Mpc4g2ConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, Protection.YProcessingBlock}
            };
        }

        /// <summary>
        /// The base children come first, followed by Protection.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            children.Add(Protection);
        }
    }
}
