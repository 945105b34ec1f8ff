/*
 * Holds two static lists of supported rectifiers, one for phase and one for everything else.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria
{
  public class GenericSupportedRectifiersHelper
  {
    /// <summary>
    /// All frequency-domain line-peak rectifiers, plus time-domain maximum and minimum.
    /// </summary>
    public static readonly IEnumerable<Rectifier> SupportedNonPhaseRectifiers =
      SystemRectifierProvider.FrequencyDomain.LinePeak.AllRectifiers()
      .Concat(new[] { SystemRectifierProvider.TimeDomain.Maximum, SystemRectifierProvider.TimeDomain.Minimum });

    public static readonly IEnumerable<Rectifier> SupportedPhaseRectifiers = SystemRectifierProvider.Phase.AllRectifiers();
  }
}
