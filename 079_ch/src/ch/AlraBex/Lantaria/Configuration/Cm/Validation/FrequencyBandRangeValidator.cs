/*
 * Flags a CmSpectralBandsProcessing whose band collection holds any CmBand with IsRangeValid
 * false. Both the validity check and the message arguments come from one private pass over the
 * bands, which collects the text of each failing band. The validation session is not consulted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Cm.Validation
{
  /// <summary>
  /// Validator for the property <see cref="X:CmBand.Ranges" />.
  /// </summary>
  public class FrequencyBandRangeValidator : ConfigurationValidatorBase<CmSpectralBandsProcessing, IEnumerable<CmBand>>
  {
    /// <inheritdoc/>
    public override Guid DefaultResultMessageId
    {
      get
      {
        return CmValidationResultMessageProvider.FrequencyBandInvalidRange;
      }
    }

    /// <inheritdoc/>
    public override Boolean IsValid(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, IConfigurationValidationSession validationSession)
    {
      List<String> invalidBands;

      // The failing-band list is discarded here and rebuilt when message arguments are requested,
      // which calls the property getter again.
      return IsValid(validable, propertyGetter, out invalidBands);
    }

    /// <inheritdoc/>
    protected override IEnumerable<Object> GetSpecificMessageArguments(
        CmSpectralBandsProcessing validable,
        Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter,
        IConfigurationNode configurationNode,
        PropertyInfo property,
        IConfigurationValidationSession validationSession)
    {
      List<String> invalidBands;
      StringBuilder sb = new StringBuilder();

      IsValid(validable, propertyGetter, out invalidBands);

      foreach (String invalidBand in invalidBands)
      {
        // Only the first entry is written without a leading separator, so failing bands A and B
        // give A, the comma resource, a space, then B.
        if (!invalidBands.First().Equals(invalidBand))
        {
          sb.Append($"{Resource.Comma} ");
        }

        sb.Append(invalidBand);
      }

      // All failures form a single argument; with no failing band it is an empty string.
      return new String[] { sb.ToString() };
    }

    private static Boolean IsValid(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, out List<String> invalidBands)
    {
      // Every band is checked without stopping at the first failure, so the list is complete; an
      // empty collection yields true.
      Boolean result = true;

      invalidBands = new List<String>();
      foreach (CmBand Band in propertyGetter(validable))
      {
        if (!Band.IsRangeValid)
        {
          result = false;
          invalidBands.Add(Band.ToString());
        }
      }

      return result;
    }
  }
}
