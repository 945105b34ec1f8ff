/*
 * Defines the speed processing block, a single-channel block in the tachometer family whose static
 * descriptor fixes its name, image, DC coupling and node type. It adds no persisted properties of
 * its own. It owns a speed-specific monitoring section and appends that section to its child nodes
 * after the base children.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.SpeedProcessingBlock_Name))]
    public class XmxSpeedProcessingBlock : XmxSingleProcessingBlock
    {
        /// <summary>
        /// The property list is empty, so all saved data comes from the inherited single-block
        /// definition passed last; the factory rebuilds a block from its stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxSpeedProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxSpeedProcessingBlock>(
            "SpeedProcessingBlock",
            new IPropertyDefinition<XmxSpeedProcessingBlock>[]
            {
            },
            id => new XmxSpeedProcessingBlock(id),
            XmxSingleProcessingBlock.PersistanceDefinition);

        public new XmxSpeedProcessingBlockMonitoringSection Monitoring
        {
            // The cast throws InvalidCastException if the base holds a monitoring section of
            // another type.
            get { return (XmxSpeedProcessingBlockMonitoringSection)base.Monitoring; }
            set { base.Monitoring = value; }
        }

        public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        /// <summary>
        /// A null Channel yields null through the ?. operator; a channel that is not an
        /// XmxSingleChannel, or an input that is not a tacho channel, throws InvalidCastException.
        /// </summary>
        public override IXmxInputChannel InputChannel => (IXmxTachoInputChannel)((XmxSingleChannel)Channel)?.InputChannel;


        public static SingleChannelProcessingBlockDescriptor Descriptor = new SingleChannelProcessingBlockDescriptor(
            name: ProcessingBlocks.SpeedProcessingBlock_Name,
            family: ProcessingBlockFamilies.Tachometer,
            elementImage: new Uri("Speed.png"),
            coupling: SignalCoupling.Dc,
            processingNodeType: XmxConfigurationNodeTypeProvider.XmxSpeedProcessingBlock);

        public override Uri Image { get; } = Descriptor.Image;

        public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

        public XmxSpeedProcessingBlock() : base()
        {
            // Only this constructor creates the monitoring section; the id constructor used by the
            // persistence factory does not.
            Monitoring = new XmxSpeedProcessingBlockMonitoringSection();
        }

        public XmxSpeedProcessingBlock(System.Guid id) : base(id)
        {

        }


        public override IXmxMonitoringConfigurationSection GetMonitoringSection()
        {
            return Monitoring;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            // Added after the base children, so Monitoring comes last among this node's children.
            children.Add(Monitoring);
        }
    }
}
