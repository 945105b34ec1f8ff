/*
 * Turns a DmsXtranSMaxExtractionType value into its localized display text, read from the
 * project's resource strings. Only TriggeredPeak and TruePeak have a resource here.
 */
using System;
using ch.AlraBex.Lantaria.Properties;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Helper extension for localization.
    /// </summary>
    public static class DmsXtranSMaxExtractionTypeExtension
    {
           /// <summary>
           /// Helper extension for localization.
           /// </summary>
           /// <param name="extractionType"></param>
           /// <returns></returns>
           /// <exception cref="ArgumentOutOfRangeException"></exception>
           public static string ToLocalizedString(this DmsXtranSMaxExtractionType extractionType)
           {
                  switch (extractionType)
                  {
                         case DmsXtranSMaxExtractionType.TriggeredPeak:
                                return Properties.Resources.DmsXtranSMaxExtractionType_TriggeredPeak;
                         case DmsXtranSMaxExtractionType.TruePeak:
                                return Properties.Resources.DmsXtranSMaxExtractionType_TruePeak;
                  }

                  // Reached only when no case returned, such as for a number cast to the enum or a
                  // member added later without a case here; the exception names the parameter.
                  throw new ArgumentOutOfRangeException(nameof(extractionType));
           }
    }
}
