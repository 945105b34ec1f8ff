/*
 * Enumerates where a dynamic input channel's signal comes from; the default value is Connector.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcDynamicInputChannelSignalOrigin
    {
        Connector,
        RawBusN,
        RawBus16PlusN
    }
}
