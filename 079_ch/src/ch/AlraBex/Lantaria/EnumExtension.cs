/*
 * Maps the spectrum functions Max, Min and Avg to their resource texts, looked up for the resource
 * culture or, when that is null, the current UI culture.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
  /// <summary>
  ///   Converts <see cref="CmSpectrumFunction" /> enumerated values into localized strings.
  /// </summary>
  public static class EnumExtension
  {
    public static string ToLocalizedString(this CmSpectrumFunction spectrumFunction)
    {
      switch (spectrumFunction)
      {
        case CmSpectrumFunction.Max:
          return Resource.SpectrumFunction_Max;
        case CmSpectrumFunction.Min:
          return Resource.SpectrumFunction_Min;
        case CmSpectrumFunction.Avg:
          return Resource.SpectrumFunction_Avg;
        // Any other value, including a number cast to the enum, throws instead of returning
        // fallback text.
        default:
          throw new NotSupportedException();
      }
    }
  }
}
