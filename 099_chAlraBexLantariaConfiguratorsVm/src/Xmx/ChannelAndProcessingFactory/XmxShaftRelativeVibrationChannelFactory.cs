/*
 * Configures XMX shaft relative vibration channels. It reports the shaft relative processing block
 * descriptor and creates a new block of that type for each channel. It reuses the shared input
 * channel rebuild, then seeds default monitoring data.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.ChannelAndProcessingFactory
{
  public class XmxShaftRelativeVibrationChannelFactory : XmxSingleChannelAndProcessingFactory
  {
    public override ProcessingBlockDescriptor Descriptor
    {
      get
      {
        return XmxShaftRelativeProcessingBlock.Descriptor;
      }
    }

    protected override XmxProcessingBlock BuildProcessing()
    {
      return new XmxShaftRelativeProcessingBlock();
    }

    protected override void UpdateInputChannel(
      ConfigurationNodeType nodeType,
      ISingleChannel channel,
      SingleChannelProperties singleChannelProperties,
      SignalCoupling oldCoupling)
    {
      base.UpdateInputChannel(nodeType, channel, singleChannelProperties, oldCoupling);
      XmxShaftRelativeProcessingBlockMonitoringSection monitoring;
      // This runs only after the base update has rebuilt the input channel. Defaults are added
      // only when the channel holds a shaft relative block whose Monitoring section is non-null; a
      // channel with another block type or no monitoring section is left as the base update made
      // it.
      if (channel.ProcessingBlock is XmxShaftRelativeProcessingBlock processingBlock && (monitoring = processingBlock.Monitoring) != null)
        monitoring.AddDefaultDataEntities();
    }
  }
}
