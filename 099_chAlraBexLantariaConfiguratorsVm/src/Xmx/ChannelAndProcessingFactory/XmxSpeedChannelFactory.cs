/*
 * Configures XMX speed channels with the speed processing block descriptor and a new speed block
 * per channel. Where the base would build quasi-static inputs for auxiliary slots, own or
 * referenced, it builds tacho inputs instead. After the base update it adds default monitoring
 * data when a monitoring section exists.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
  public class XmxSpeedChannelFactory : XmxSingleChannelAndProcessingFactory
  {
    public override ProcessingBlockDescriptor Descriptor
    {
      get
      {
        return XmxSpeedProcessingBlock.Descriptor;
      }
    }

    protected override XmxProcessingBlock BuildProcessing()
    {
      return new XmxSpeedProcessingBlock();
    }

    /// <summary>
    /// Auxiliary slots get a tacho input channel on the own sensor chain instead of the base's
    /// quasi-static one, with the orientation copied over.
    /// </summary>
    protected override IInputChannel BuildAuxiliaryChannel(
      SingleChannelProperties singleChannelProperties)
    {
      XmxTachoInputChannel xmxTachoInputChannel = new XmxTachoInputChannel(singleChannelProperties.OwnSensorChain);
      xmxTachoInputChannel.SensorOrientation = singleChannelProperties.OwnSensorOrientation;
      return xmxTachoInputChannel;
    }

    /// <summary>
    /// A referenced auxiliary input becomes a tacho reference. The cast throws if the referenced
    /// input channel is not an IVm600TachoInputChannel.
    /// </summary>
    protected override IInputChannel BuildAuxiliaryChannelReference(
      SingleChannelProperties singleChannelProperties)
    {
      return new XmxTachoInputChannelReference((IVm600TachoInputChannel)singleChannelProperties.ReferencedInputChannel);
    }

    protected override void UpdateInputChannel(
      ConfigurationNodeType nodeType,
      ISingleChannel channel,
      SingleChannelProperties singleChannelProperties,
      SignalCoupling oldCoupling)
    {
      // Monitoring defaults are added only after the base has rebuilt the input channel, and only
      // when the channel holds a speed block with a non-null Monitoring section.
      base.UpdateInputChannel(nodeType, channel, singleChannelProperties, oldCoupling);
      XmxSpeedProcessingBlockMonitoringSection monitoring;
      if (channel.ProcessingBlock is XmxSpeedProcessingBlock processingBlock && (monitoring = processingBlock.Monitoring) != null)
        monitoring.AddDefaultDataEntities();
    }
  }
}
