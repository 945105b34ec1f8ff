/*
 * Checks that every band of a spectral bands processing node can be extracted from every input
 * spectrum of its processing block, and builds the message argument that lists the failing bands.
 * The validation entry point and the message builder both call the private IsValid, so the bands
 * are checked again when the message is built. Each band is tested against the input spectra in
 * turn with FrequencyDomainExtractionValidator.ValidateForBand, which is told whether the
 * processing aggregates that band.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
   public class FrequencyBandExtractionValidator : ConfigurationValidatorBase<CmSpectralBandsProcessing, IEnumerable<CmBand>>
   {
      public override Guid DefaultResultMessageId => CmValidationResultMessageProvider.BandExtractionInvalid;

      public override bool IsValid(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, IConfigurationValidationSession validationSession)
      {
         return IsValid(validable, propertyGetter, out _);
      }

      protected override IEnumerable<object> GetSpecificMessageArguments(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
      {
         var sb = new StringBuilder();
         // The check runs again here only to collect the failing bands' text, and its result is
         // discarded.
         IsValid(validable, propertyGetter, out var invalidBands);

         // Puts the localized comma and a space between the band texts, so two failing bands give
         // one string with both texts. The separator is left out for any entry equal to the first.
         foreach (var invalidBand in invalidBands)
         {
            if (!invalidBands.First().Equals(invalidBand))
            {
               sb.Append($"{Resource.Comma} ");
            }
            sb.Append(invalidBand);
         }

         return new[] { sb.ToString() };
      }

      private static bool IsValid(CmSpectralBandsProcessing validable, Func<CmSpectralBandsProcessing, IEnumerable<CmBand>> propertyGetter, out List<string> invalidBands)
      {
         var isValid = true;
         invalidBands = new List<string>();
         foreach (var band in propertyGetter(validable))
         {
            foreach (var spectrum in validable.ProcessingBlock.InputSpectra.Select(x => x.SpectrumDataEntity))
            {
               // The first spectrum that rejects a band records it and stops checking that band,
               // so a band is listed once even if several spectra reject it.
               if (!FrequencyDomainExtractionValidator.ValidateForBand(band, validable.IsBandAggregated(band), spectrum, out _))
               {
                  invalidBands.Add(band.ToString());
                  isValid = false;
                  break;
               }
            }
         }

         return isValid;
      }
   }
}
