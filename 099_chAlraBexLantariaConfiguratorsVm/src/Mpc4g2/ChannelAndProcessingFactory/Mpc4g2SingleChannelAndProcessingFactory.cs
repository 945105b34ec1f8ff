using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.ChannelAndProcessingFactory
{
    public abstract class Mpc4g2SingleChannelAndProcessingFactory : SingleChannelAndProcessingFactory
    {
        private readonly Dictionary<ConfigurationNodeType, IEnumerable<SensorOutputType>> _supportedSensorOutputTypes = new Dictionary<ConfigurationNodeType, IEnumerable<SensorOutputType>>
        {
            { Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicChannel, new[] { SensorOutputType.Ac, SensorOutputType.QuasiStaticDc, SensorOutputType.DynamicAc } },
            { Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel, new[] { SensorOutputType.Pulses, SensorOutputType.QuasiStaticDc } }
        };

        public override bool IsCompatible(ISlot slot)
        {
            return slot.Descriptor.NodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SingleChannel) && IsSensorOutputTypeCompatible(slot);
        }

        protected abstract Mpc4g2ProcessingBlock BuildProcessing();

        protected override void AssignProcessing(ISingleChannel channel)
        {
            ((Mpc4g2Channel)channel).ProcessingBlock = BuildProcessing();
        }

        protected virtual IMpc4g2InputChannel BuildAuxiliaryChannel(SingleChannelProperties singleChannelProperties)
        {
            return new Mpc4g2QuasiStaticInputChannel(singleChannelProperties.OwnSensorChain)
            {
                SensorOrientation = singleChannelProperties.OwnSensorOrientation
            };
        }

        protected override void UpdateInputChannel(ConfigurationNodeType nodeType, ISingleChannel channel, SingleChannelProperties singleChannelProperties, SignalCoupling oldCoupling)
        {
            var isAuxiliary = nodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel);
            switch (singleChannelProperties.InputChannelMode)
            {
                case InputChannelMode.OwnInputChannel:
                    channel.InputChannel = isAuxiliary
                        ? BuildAuxiliaryChannel(singleChannelProperties)
                        : new Mpc4g2DynamicInputChannel(singleChannelProperties.OwnSensorChain) { SensorOrientation = singleChannelProperties.OwnSensorOrientation };
                    break;
                case InputChannelMode.ReferencedInputChannel:
                    var referencedInputChannel = (IMpc4g2InputChannel)singleChannelProperties.ReferencedInputChannel;
                    if (!isAuxiliary)
                    {
                        channel.InputChannel = new Mpc4g2DynamicInputChannelReference(referencedInputChannel);
                    }
                    else if (referencedInputChannel is IMpc4g2TachoInputChannel)
                    {
                        channel.InputChannel = new Mpc4g2TachoInputChannelReference(referencedInputChannel);
                    }
                    else
                    {
                        channel.InputChannel = new Mpc4g2QuasiStaticInputChannelReference(referencedInputChannel);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected bool IsSensorOutputTypeCompatible(ISlot slot)
        {
            var nodeType = _supportedSensorOutputTypes.Keys.FirstOrDefault(t => slot.Descriptor.NodeType.Is(t));
            if (nodeType == null)
            {
                return false;
            }

            var sensorOutputTypes = _supportedSensorOutputTypes[nodeType];
            return ((SingleChannelProcessingBlockDescriptor)Descriptor).CompatibleSensorOutputTypes.Any(t => sensorOutputTypes.Contains(t));
        }
    }
}
