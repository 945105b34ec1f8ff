/*
 * Passes when every spectrum returned by the getter has the same data domain as the first one.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SpectraDataDomainEqualityValidator<TValidable> : ConfigurationValidatorBase<TValidable, IEnumerable<ISpectrumDataEntity>>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.SpectraDataDomainEquality;

        public override bool IsValid(TValidable validable, Func<TValidable, IEnumerable<ISpectrumDataEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The getter runs twice, once to read the first element and once for the scan. An
            // empty sequence throws from First, and the first element is compared with itself,
            // which passes.
            var dataDomain = propertyGetter(validable).First().DataDomain;
            return !propertyGetter(validable).Any(x => !(x.DataDomain.Equals(dataDomain)));
        }
    }
}
