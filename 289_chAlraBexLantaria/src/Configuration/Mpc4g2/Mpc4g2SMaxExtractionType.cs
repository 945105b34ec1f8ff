/*
 * Lists two SMax extraction choices; with no explicit values, TriggeredPeak is 0 and TruePeak 1.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public enum Mpc4g2SMaxExtractionType
    {
        TriggeredPeak,
        TruePeak
    }
}
