/*
 * Passes when every input spectrum of the block returned by the getter has the same sampling
 * settings as the first one, as CmAdapter reports them for this package's id.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
    public class InputSpectraSamplingSettingsValidator<TValidable> :
        ConfigurationValidatorBase<TValidable, CmProcessingBlock>
    {
        public override Guid DefaultResultMessageId => CmValidationResultMessageProvider.InputSpectraSamplingSettingsEquality;

        public override bool IsValid(TValidable validable, Func<TValidable, CmProcessingBlock> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // A block without input spectra has nothing to compare.
            if (!propertyGetter(validable).InputSpectra.Any())
                return true;
            var firstSamplingSettings = CmAdapter.GetSamplingSettings(CmGlobalProvider.PackageId, propertyGetter(validable).InputSpectra.First().SpectrumDataEntity);
            // Any stops at the first spectrum whose settings differ from the first by Equals; the
            // first spectrum is also compared with itself.
            return !propertyGetter(validable).InputSpectra
                                             .Any(x => !CmAdapter.GetSamplingSettings(CmGlobalProvider.PackageId, x.SpectrumDataEntity)
                                                                 .Equals(firstSamplingSettings));
        }
    }
}
