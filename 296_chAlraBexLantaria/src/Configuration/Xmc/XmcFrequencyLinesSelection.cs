/*
 * Byte-sized choice between all frequency lines and only harmonic lines, with all lines as the
 * default.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcFrequencyLinesSelection : byte
    {
        AllLines = 0x00,
        OnlyHarmonicLines = 0x01
    }
}
