/*
 * Turns a DmsXtranSMaxMethod value into its localized display text, read from resource strings
 * whose keys use the XtranSmaxMethod prefix rather than the enum's member names.
 */
using System;
using ch.AlraBex.Lantaria.Properties;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Helper extension for localization.
    /// </summary>
    public static class DmsXtranSMaxMethodExtension
    {
           /// <summary>
           /// Helper extension for localization.
           /// </summary>
           /// <param name="method"></param>
           /// <returns></returns>
           /// <exception cref="ArgumentOutOfRangeException"></exception>
           public static string ToLocalizedString(this DmsXtranSMaxMethod method)
           {
                  switch (method)
                  {
                         case DmsXtranSMaxMethod.XyMaxDiscriminator:
                                return Properties.Resources.XtranSmaxMethod_XYDiscriminator;
                         case DmsXtranSMaxMethod.MeasurementOfSmax:
                                return Properties.Resources.XtranSmaxMethod_Smax;
                  }

                  // Any value other than XyMaxDiscriminator or MeasurementOfSmax ends here, so
                  // adding an enum member needs a matching case and resource.
                  throw new ArgumentOutOfRangeException(nameof(method));
           }
    }
}
