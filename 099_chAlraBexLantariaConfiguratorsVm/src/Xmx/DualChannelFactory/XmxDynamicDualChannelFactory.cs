/*
 * Creates dual channels for node types that are XmxDynamicDualChannel. Each call returns a new
 * XmxDynamicDualChannel with auto naming on.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.DualChannelFactory;

public class XmxDynamicDualChannelFactory : IDualChannelFactory
{
    public bool IsApplicable(ConfigurationNodeType configurationNodeType)
    {
        return configurationNodeType.Is(XmxConfigurationNodeTypeProvider.XmxDynamicDualChannel);
    }

    /// <inheritdoc />
    public T CreateDualChannel<T>() where T : class, IDualChannel
    {
        // The cast through object throws InvalidCastException when T is not compatible with
        // XmxDynamicDualChannel.
        return (T)(object)new XmxDynamicDualChannel() { IsAutoNaming = true };
    }
}
