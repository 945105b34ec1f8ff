/*
 * Enumerates raw-bus routing options for a dynamic input channel; the default value is None.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcDynamicInputChannelRawBusRouting
    {
        None,
        RawBusN,
        RawBus16PlusN
    }
}
