/*
 * Abstract base for XMX single-channel factories. It decides whether a slot fits by checking its
 * node type and the sensor output types it accepts, then attaches the processing block a subclass
 * builds. It rebuilds the channel's input as either its own sensor input or a reference to another
 * channel's input. Subclasses supply Descriptor and BuildProcessing and may override the auxiliary
 * input builders. In own mode, channels that reference this one are moved to the new input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Common.Helpers;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
  public abstract class XmxSingleChannelAndProcessingFactory : SingleChannelAndProcessingFactory
  {
    /// <summary>
    /// Lists the sensor output types each XMX slot node type accepts. A node type missing from this
    /// map makes IsSensorOutputTypeCompatible return false. For example, an auxiliary slot accepts
    /// only Pulses, so a descriptor listing only Ac does not fit it.
    /// </summary>
    private readonly Dictionary<ConfigurationNodeType, IEnumerable<SensorOutputType>> _supportedSensorOutputTypes = new Dictionary<ConfigurationNodeType, IEnumerable<SensorOutputType>>()
    {
      {
         XmxConfigurationNodeTypeProvider.XmxDynamicChannel,
         new SensorOutputType[3]
        {
          SensorOutputType.Ac,
          SensorOutputType.QuasiStaticDc,
          SensorOutputType.DynamicAc
        }
      },
      {
         XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel,
         new SensorOutputType[1]
        {
          SensorOutputType.Pulses
        }
      },
      {
         XmxConfigurationNodeTypeProvider.XmxQuasiStaticChannel,
         new SensorOutputType[1]
        {
          SensorOutputType.QuasiStaticDc
        }
      }
    };

    /// <summary>
    /// A slot fits only when its node type is an XMX single channel and at least one sensor output
    /// type of this factory's descriptor is accepted for that slot's node type.
    /// </summary>
    public override bool IsCompatible(ISlot slot)
    {
      return slot.Descriptor.NodeType.Is(XmxConfigurationNodeTypeProvider.XmxSingleChannel) && this.IsSensorOutputTypeCompatible(slot);
    }

    protected abstract XmxProcessingBlock BuildProcessing();

    /// <summary>
    /// The hard cast throws InvalidCastException if the channel is not an XmxChannel. Each call
    /// attaches a fresh block from BuildProcessing.
    /// </summary>
    protected override void AssignProcessing(ISingleChannel channel)
    {
      ((XmxChannel) channel).ProcessingBlock = this.BuildProcessing();
    }

    /// <summary>
    /// Default own input for auxiliary slots: a quasi-static input channel on the own sensor chain,
    /// with the orientation copied over. Subclasses may override this to build another input type.
    /// </summary>
    protected virtual IInputChannel BuildAuxiliaryChannel(
      SingleChannelProperties singleChannelProperties)
    {
      XmxQuasiStaticInputChannel staticInputChannel = new XmxQuasiStaticInputChannel(singleChannelProperties.OwnSensorChain);
      staticInputChannel.SensorOrientation = singleChannelProperties.OwnSensorOrientation;
      return staticInputChannel;
    }

    /// <summary>
    /// Default referenced input for auxiliary slots. The cast throws if the referenced input
    /// channel does not implement IXmxInputChannel.
    /// </summary>
    protected virtual IInputChannel BuildAuxiliaryChannelReference(
      SingleChannelProperties singleChannelProperties)
    {
      return new XmxQuasiStaticInputChannelReference((IXmxInputChannel)singleChannelProperties.ReferencedInputChannel);
    }

    protected override void UpdateInputChannel(
      ConfigurationNodeType nodeType,
      ISingleChannel channel,
      SingleChannelProperties singleChannelProperties,
      SignalCoupling oldCoupling)
    {
      // Replaces the channel's input channel according to the selected mode. Any mode other than
      // own or referenced throws ArgumentOutOfRangeException.
      switch (singleChannelProperties.InputChannelMode)
      {
        case InputChannelMode.OwnInputChannel:
          // The sensor family and the referencing channels are read before the input channel is
          // replaced below, so they describe the old input. The null-conditional chain yields a
          // null family if any link is missing.
          SensorFamily sensorFamily = channel?.InputChannel?.SensorChain?.SensorFamily;
          IEnumerable<XmxChannel> referencingChannels = ReferencedChannelHelper.GetReferencingChannels<XmxChannel>(channel);
          IInputChannel inputChannel;
          // Auxiliary slots go through the overridable auxiliary builder; every other node type
          // gets a dynamic input channel on the own sensor chain.
          if (nodeType.Is(XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel))
          {
            inputChannel = this.BuildAuxiliaryChannel(singleChannelProperties);
          }
          else
          {
            XmxDynamicInputChannel dynamicInputChannel = new XmxDynamicInputChannel(singleChannelProperties.OwnSensorChain);
            dynamicInputChannel.SensorOrientation = singleChannelProperties.OwnSensorOrientation;
            inputChannel = dynamicInputChannel;
          }
          // Channels that reference this one are pointed at the new input, using the old sensor
          // family, the old coupling and the coupling of the channel's current processing block.
          if (referencingChannels != null)
            ReferencedChannelHelper.UpdateReferencingChannels<XmxChannel>(inputChannel, referencingChannels, sensorFamily, oldCoupling, ((IProcessingBlock)channel.ProcessingBlock).Coupling);
          channel.InputChannel = inputChannel;
          break;
        case InputChannelMode.ReferencedInputChannel:
          // Referenced mode builds a reference to another channel's input instead of using an own
          // sensor chain. Non-auxiliary slots get a dynamic reference, whose cast throws if the
          // referenced input is not an IVm600DynamicInputChannel.
          if (nodeType.Is(XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel))
          {
            channel.InputChannel = this.BuildAuxiliaryChannelReference(singleChannelProperties);
            break;
          }
          channel.InputChannel = new XmxDynamicInputChannelReference((IVm600DynamicInputChannel)singleChannelProperties.ReferencedInputChannel);
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    protected bool IsSensorOutputTypeCompatible(ISlot slot)
    {
      IEnumerable<SensorOutputType> sensorOutputTypes;
      // For example, a dynamic slot accepts Ac, QuasiStaticDc and DynamicAc, so a descriptor
      // listing QuasiStaticDc and Pulses matches through QuasiStaticDc. The descriptor cast throws
      // if it is not a SingleChannelProcessingBlockDescriptor.
      if (this._supportedSensorOutputTypes.TryGetValue(slot.Descriptor.NodeType, out sensorOutputTypes))
        return ((SingleChannelProcessingBlockDescriptor) this.Descriptor).CompatibleSensorOutputTypes.Any<SensorOutputType>(t => sensorOutputTypes.Contains<SensorOutputType>(t));
      return false;
    }
  }
}
