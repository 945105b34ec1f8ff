/*
 * Maps certain rectifiers to a different rectifier in the same family and returns every other
 * rectifier unchanged.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
  public static class XmxRectifierHelper
  {
    public static Rectifier GetMeasuredRectifier(Rectifier rectifier)
    {
      // For example, TrueRms.ScaledAverage becomes TrueRms.Rms, and TruePeakPeak.PeakPeak becomes
      // TruePeakPeak.ScaledPeak.
      if (rectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak)
        return SystemRectifierProvider.TimeDomain.TruePeakPeak.ScaledPeak;
      if (rectifier == SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak)
        return SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak;
      if (rectifier == SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage)
        return SystemRectifierProvider.TimeDomain.TrueRms.Rms;
      // Both scaled variants of BandRms collapse to BandRms.Rms, and LinePeak's Peak and PeakPeak
      // both become LinePeak.Rms.
      if (rectifier == SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak || rectifier == SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
        return SystemRectifierProvider.FrequencyDomain.BandRms.Rms;
      if (rectifier == SystemRectifierProvider.FrequencyDomain.LinePeak.Peak || rectifier == SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak)
        return SystemRectifierProvider.FrequencyDomain.LinePeak.Rms;
      // Any rectifier not matched above is passed through as given.
      return rectifier;
    }
  }
}
