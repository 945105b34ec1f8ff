/*
 * Passes when every spectrum returned by the getter carries a measured data rectifier equal to
 * that of the first spectrum.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SpectraMeasuredRectifierEqualityValidator<TValidable> : ConfigurationValidatorBase<TValidable, IEnumerable<ISpectrumDataEntity>>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.SpectraMeasuredRectifierEquality;

        public override bool IsValid(TValidable validable, Func<TValidable, IEnumerable<ISpectrumDataEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // An empty sequence throws here; a null rectifier on any spectrum fails the
            // validation below.
            var measuredRectifier = propertyGetter(validable).First().MeasuredDataRectifier;
            // Equals is called on each rectifier with the first one as argument. The getter is
            // evaluated twice, so it must yield the same items both times.
            return !propertyGetter(validable).Any(x => x.MeasuredDataRectifier == null || !x.MeasuredDataRectifier.Equals(measuredRectifier));
        }
    }
}
