/*
 * Passes when every spectrum returned by the getter has the same line count as the first; for
 * example, counts 400, 400, 800 fail.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SpectraLineCountEqualityValidator<TValidable> : ConfigurationValidatorBase<TValidable, IEnumerable<ISpectrumDataEntity>>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.SpectraLineCountEquality;

        public override bool IsValid(TValidable validable, Func<TValidable, IEnumerable<ISpectrumDataEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // An empty sequence throws from First, and the getter is called a second time for the
            // comparison.
            var lineCount = propertyGetter(validable).First().LineCount;
            return !propertyGetter(validable).Any(x => x.LineCount != lineCount);
        }
    }
}
