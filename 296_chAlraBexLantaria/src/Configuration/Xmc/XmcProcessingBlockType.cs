/*
 * Enumerates the kinds of processing block; Tacho is the default zero value.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcProcessingBlockType
    {
        Tacho,
        Dynamic,
        MultiChannel,
        Digital,
        Orbit
    }
}
