/*
 * Hides a dual channel from the system tree when a quad channel among its device's active channels
 * lists it as related; any other node is kept.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.SystemTreeControlNodeFilterFactory;

/// <inheritdoc />
public class XmxDualChannelInQuadChannelSystemTreeControlNodeFilterFactory : ISystemTreeControlNodeFilterFactory
{
    /// <inheritdoc />
    public bool MustFilterConfigurationNode(IConfigurationNode configurationNode)
    {
        if (configurationNode is XmxDualChannel dualChannel)
        {
            // SingleOrDefault throws if two quad channels list this channel, and a null Device
            // yields null, which returns false.
            var quadChannel = dualChannel.Device?.Channels.ActiveElements.OfType<XmxQuadChannel>().SingleOrDefault(qc => qc.RelatedChannels.Contains(dualChannel));
            return quadChannel != null;
        }

        return false;
    }
}
