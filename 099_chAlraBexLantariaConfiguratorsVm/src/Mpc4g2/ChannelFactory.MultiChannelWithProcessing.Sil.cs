/*
 * Builds SIL dual-channel configurations for an Mpc4g2 module by pairing an X and a Y
 * single-channel slot under one dual channel. The usual sequence is to fill both single-channel
 * slots first, then look up an IDualChannelFactory for the target slot's node type and create an
 * Mpc4g2DualChannel from it. A SIL processing block and the two single-channel slots are then
 * attached, and the result is added to the node that owns the target slot. Most factories build
 * the single channels with a per-channel SIL factory. The mathematical-function factory instead
 * places prebuilt channels taken from its processing properties, and the shaft-absolute factory
 * also copies X's frequency span onto Y at the end.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    /// <summary>
    /// Pairs two position channels under a differential expansion collar block; this block is
    /// constructed from the dual channel itself.
    /// </summary>
    public class SilDualDifferentialExpansionCollarChannelFactory : SilMultiChannelAndProcessingFactory
    {
        /// <summary>
        /// Static dual-channel node type; the shaft-absolute and both axial-position factories
        /// below declare Mpc4g2DynamicDualChannel instead.
        /// </summary>
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualDifferentialExpansionCollarProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            // A direct cast, so properties of any other ChannelProperties type fail here with
            // InvalidCastException before anything is built.
            DualChannelProperties dualProperties = (DualChannelProperties)channelProperties;

            SilPositionChannelFactory positionChannelFactory = new SilPositionChannelFactory();
            // One SilPositionChannelFactory instance serves both channels, and each call builds a
            // channel into its own slot. This must happen before the lookup below: if that lookup
            // throws, these single channels stay assigned while no dual channel is added.
            positionChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemX.Slot, dualProperties.ChannelItemX.Properties);
            positionChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemY.Slot, dualProperties.ChannelItemY.Properties);

            // The dual-channel factory is chosen by the target slot's node type, not by
            // SupportedConfigurationNodeType.
            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException(global::StringTable.Get(60581));
            }

            Mpc4g2DualChannel dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemY.Slot;
            // The slots are set before the block is created, so the block receives a dual channel
            // whose X and Y slots are already filled.
            dualChannel.ProcessingBlock = new Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock(dualChannel);

            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
        }
    }

    /// <summary>
    /// Builds no single channels itself; it looks up already-created Mpc4g2SingleChannel instances
    /// by slot Id and places them into the X and Y slots.
    /// </summary>
    public class SilDualMathematicalFunctionChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualMathematicalFunctionProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties dualProperties = (DualChannelProperties)channelProperties;
            // The processing properties must be the mathematical-function type; this cast throws
            // otherwise.
            Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties.DualMathematicalFunctionProcessingProperties dualMathematicalFunctionProperties = (Mpc4g2.Wizard.ChannelProcessing.ProcessingProperties.DualMathematicalFunctionProcessingProperties)dualProperties.ProcessingProperties;

            // These casts also fix the slot type that is later assigned to the dual channel's X
            // and Y slot properties.
            Slot<Mpc4g2Channel> slotX = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemX.Slot;
            Slot<Mpc4g2Channel> slotY = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemY.Slot;

            // Each lookup is keyed by the slot's Id, so the properties must already hold an entry
            // for both the X slot and the Y slot.
            var channelX = (Mpc4g2SingleChannel)dualMathematicalFunctionProperties.SingleChannelsBySlotIds[slotX.Id];
            var channelY = (Mpc4g2SingleChannel)dualMathematicalFunctionProperties.SingleChannelsBySlotIds[slotY.Id];

            // Assigning Object replaces whatever each slot held, and this happens before the
            // dual-channel factory lookup can fail.
            slotX.Object = channelX;
            slotY.Object = channelY;

            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                // Same lookup failure as the other factories, with its own message key.
                throw new NotSupportedException(global::StringTable.Get(60269));
            }

            Mpc4g2DualChannel dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

            // The nested initializer `Protection = { ... }` writes DataEntityA, DataEntityB and
            // Function onto the Protection object the block already exposes; it does not assign a
            // new Protection.
            dualChannel.ProcessingBlock = new Mpc4g2SilDualMathematicalFunctionProcessingBlock()
            {
                Protection =
                {
                    DataEntityA = dualMathematicalFunctionProperties.DataEntityA,
                    DataEntityB = dualMathematicalFunctionProperties.DataEntityB,
                    Function = dualMathematicalFunctionProperties.Function
                }
            };
            // Unlike the collar factories, this block takes no constructor argument, so the slots
            // can be set after it.
            dualChannel.XSingleChannelSlot = slotX;
            dualChannel.YSingleChannelSlot = slotY;

            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
        }
    }

    /// <summary>
    /// Same sequence as the differential expansion collar factory: X and Y are built as position
    /// channels, and the rotor expansion collar block is given the dual channel.
    /// </summary>
    public class SilDualRotorExpansionCollarChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualRotorExpansionCollarProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties dualProperties = (DualChannelProperties)channelProperties;

            SilPositionChannelFactory positionChannelFactory = new SilPositionChannelFactory();
            positionChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemX.Slot, dualProperties.ChannelItemX.Properties);
            positionChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemY.Slot, dualProperties.ChannelItemY.Properties);

            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException(global::StringTable.Get(60365));
            }

            Mpc4g2DualChannel dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemY.Slot;
            // Created after both slot properties are set, so the block sees the finished pair.
            dualChannel.ProcessingBlock = new Mpc4g2SilDualRotorExpansionCollarProcessingBlock(dualChannel);

            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
        }
    }

    /// <summary>
    /// The sensor family of the Y channel is fixed when the factory is constructed, and that family
    /// selects both the descriptor and the processing block.
    /// </summary>
    public class SilDualShaftAbsoluteVibrationChannelFactory : SilMultiChannelAndProcessingFactory
    {
        /// <summary>
        /// Passed to the processing block in BuildAndAssignChannel.
        /// </summary>
        private readonly SensorFamily _ySensorFamily;

        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        /// <summary>
        /// Assigned once, in the constructor, from the per-family descriptor table.
        /// </summary>
        public override ProcessingBlockDescriptor Descriptor { get; }

        public SilDualShaftAbsoluteVibrationChannelFactory(SensorFamily ySensorFamily)
        {
            // Only accelerometers or velocity sensors are accepted; any other family throws before
            // the field or Descriptor is set.
            if (!SensorFamilies.Accelerometers.Equals(ySensorFamily) && !SensorFamilies.VelocitySensors.Equals(ySensorFamily))
            {
                throw new NotSupportedException(global::StringTable.Get(60320));
            }

            _ySensorFamily = ySensorFamily;
            // Example: constructing with SensorFamilies.VelocitySensors makes Descriptor the table
            // entry for velocity sensors.
            Descriptor = Mpc4g2DualShaftAbsoluteProcessingBlock.DescriptorsBySensorFamily[ySensorFamily];
        }

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties dualProperties = (DualChannelProperties)channelProperties;

            // Each channel gets its own factory, chosen from the sensor family of that channel's
            // own sensor chain. Example: an X proximity probe and a Y accelerometer give
            // SilShaftRelativeVibrationChannelFactory for X and
            // SilBearingAbsoluteVibrationChannelFactory(Accelerometers) for Y.
            GetProcessingBlockSilFactory(dualProperties.ChannelItemX.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(dualProperties.ChannelItemX.Slot, dualProperties.ChannelItemX.Properties);
            GetProcessingBlockSilFactory(dualProperties.ChannelItemY.Properties.OwnSensorChain.SensorFamily).BuildAndAssignChannel(dualProperties.ChannelItemY.Slot, dualProperties.ChannelItemY.Properties);

            // The channels are read back from the slots the factories just filled; the cast
            // requires each of them to be an Mpc4g2DynamicChannel.
            Mpc4g2DynamicChannel xChannel = (Mpc4g2DynamicChannel)dualProperties.ChannelItemX.Slot.Object;
            Mpc4g2DynamicChannel yChannel = (Mpc4g2DynamicChannel)dualProperties.ChannelItemY.Slot.Object;

            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException(global::StringTable.Get(59984));
            }

            Mpc4g2DualChannel dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();

            // Uses the family given to the constructor, not the family read from the Y channel's
            // sensor chain.
            dualChannel.ProcessingBlock = new Mpc4g2SilDualShaftAbsoluteProcessingBlock(_ySensorFamily);
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemY.Slot;

            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);

            // Runs after the dual channel has been added, and it only changes Y's processing
            // block.
            CheckAndUpdateFrequencySpanParameters(xChannel, yChannel);
        }

        /// <summary>
        /// A new factory instance is returned for each call. Families other than proximity probes,
        /// accelerometers and velocity sensors throw NotSupportedException.
        /// </summary>
        private static IChannelAndProcessingFactory GetProcessingBlockSilFactory(SensorFamily sensorFamily)
        {
            if (sensorFamily.Equals(SensorFamilies.ProximityProbes))
            {
                return new SilShaftRelativeVibrationChannelFactory();
            }

            if (sensorFamily.Equals(SensorFamilies.Accelerometers) || sensorFamily.Equals(SensorFamilies.VelocitySensors))
            {
                return new SilBearingAbsoluteVibrationChannelFactory(sensorFamily);
            }

            throw new NotSupportedException(global::StringTable.Get(59758));
        }

        /// <summary>
        /// Both processing blocks must implement
        /// IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock, or the casts below throw.
        /// </summary>
        private void CheckAndUpdateFrequencySpanParameters(Mpc4g2DynamicChannel xChannel, Mpc4g2DynamicChannel yChannel)
        {
            var processingBlockX = (IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock)xChannel.ProcessingBlock;
            var processingBlockY = (IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock)yChannel.ProcessingBlock;

            // X is the reference: when the two span parameter sets differ, X's values are copied
            // into Y's existing parameter object, and X stays unchanged.
            if (!processingBlockX.Protection.FrequencySpanParameters.Equals(processingBlockY.Protection.FrequencySpanParameters))
            {
                processingBlockY.Protection.FrequencySpanParameters.CopyFrom(processingBlockX.Protection.FrequencySpanParameters);
            }
        }
    }

    /// <summary>
    /// Builds both single channels with SilShaftAxialPositionCollarChannelFactory and attaches a
    /// collar block created without arguments.
    /// </summary>
    public class SilDualShaftAxialPositionCollarChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        public override ProcessingBlockDescriptor Descriptor => Mpc4g2DualShaftAxialPositionCollarProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties dualProperties = (DualChannelProperties)channelProperties;

            SilShaftAxialPositionCollarChannelFactory axialPositionCollarChannelFactory = new SilShaftAxialPositionCollarChannelFactory();
            axialPositionCollarChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemX.Slot, dualProperties.ChannelItemX.Properties);
            // Both channels must be in their slots before the dual channel takes those slots
            // below.
            axialPositionCollarChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemY.Slot, dualProperties.ChannelItemY.Properties);

            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException(global::StringTable.Get(59667));
            }

            Mpc4g2DualChannel dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // This block takes no reference to the dual channel, so it can be set before the
            // slots.
            dualChannel.ProcessingBlock = new Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock();
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemY.Slot;

            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
        }
    }

    /// <summary>
    /// Same shape as the axial position collar factory, but both single channels come from
    /// SilShaftAxialPositionShaftEndChannelFactory and a shaft-end block is attached.
    /// </summary>
    public class SilDualShaftAxialPositionShaftEndChannelFactory : SilMultiChannelAndProcessingFactory
    {
        protected override ConfigurationNodeType SupportedConfigurationNodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        /// <summary>
        /// The descriptor comes from a namespace that none of the using directives import, so it is
        /// written out in full.
        /// </summary>
        public override ProcessingBlockDescriptor Descriptor => ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd.Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.Descriptor;

        public override void BuildAndAssignChannel(ISlot slot, ChannelProperties channelProperties)
        {
            DualChannelProperties dualProperties = (DualChannelProperties)channelProperties;

            SilShaftAxialPositionShaftEndChannelFactory axialPositionChannelFactory = new SilShaftAxialPositionShaftEndChannelFactory();
            axialPositionChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemX.Slot, dualProperties.ChannelItemX.Properties);
            // One factory instance is used for both X and Y, and each call builds into its own
            // slot.
            axialPositionChannelFactory.BuildAndAssignChannel(dualProperties.ChannelItemY.Slot, dualProperties.ChannelItemY.Properties);

            if (!DualChannelFactoryManager.TryGetFactory(slot.Descriptor.NodeType, out IDualChannelFactory dualChannelFactory))
            {
                throw new NotSupportedException(global::StringTable.Get(59867));
            }

            Mpc4g2DualChannel dualChannel = dualChannelFactory.CreateDualChannel<Mpc4g2DualChannel>();
            // Attached before the slots, like the collar variant, because its constructor needs no
            // dual channel.
            dualChannel.ProcessingBlock = new Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock();
            dualChannel.XSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemX.Slot;
            dualChannel.YSingleChannelSlot = (Slot<Mpc4g2Channel>)dualProperties.ChannelItemY.Slot;

            ((IConfigurationNodeWithSlots)slot.OwningCollection.Owner).AddSlotElement(slot, dualChannel);
        }
    }
}
