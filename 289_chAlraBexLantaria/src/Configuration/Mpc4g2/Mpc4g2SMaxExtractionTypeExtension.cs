/*
 * Maps each S-max extraction type to its localized display text from the application resources,
 * and throws for any value outside the two handled members.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public static class Mpc4g2SMaxExtractionTypeExtension
    {
        public static string ToLocalizedString(this Mpc4g2SMaxExtractionType extractionType)
        {
            switch (extractionType)
            {
                case Mpc4g2SMaxExtractionType.TriggeredPeak:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2SMaxExtractionType_TriggeredPeak;
                case Mpc4g2SMaxExtractionType.TruePeak:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2SMaxExtractionType_TruePeak;
                default:
                    // Reached for values that are neither TriggeredPeak nor TruePeak, for example
                    // an integer cast to the enum, because only those two have resource texts
                    // here.
                    throw new ArgumentOutOfRangeException(EmbeddedStrings.GetString(28564));
            }
        }
    }
}
