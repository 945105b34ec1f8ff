/*
 * Enumerates the unit of a frequency band, Hz or Order, stored in one byte.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcFrequencyBandUnit : byte
    {
        Hz,
        Order
    }
}
