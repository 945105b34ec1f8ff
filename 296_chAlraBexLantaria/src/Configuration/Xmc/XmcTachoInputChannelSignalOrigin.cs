/*
 * Enumerates where a tacho input's signal comes from: a connector or the tacho bus.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcTachoInputChannelSignalOrigin
    {
        Connector,
        TachoBus
    }
}
