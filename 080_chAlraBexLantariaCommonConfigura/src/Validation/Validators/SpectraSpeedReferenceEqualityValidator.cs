/*
 * Passes when every spectrum returned by the getter has the speed reference of the first one; a
 * null first reference requires all references to be null.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SpectraSpeedReferenceEqualityValidator<TValidable> : ConfigurationValidatorBase<TValidable, IEnumerable<ISpectrumDataEntity>>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.SpectraSpeedReferenceEquality;

        public override bool IsValid(TValidable validable, Func<TValidable, IEnumerable<ISpectrumDataEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // An empty sequence throws from First, and the getter is evaluated again for whichever
            // scan follows.
            var speed = propertyGetter(validable).First().SpeedReference;
            if (speed == null)
            {
                // A non-null reference on any spectrum fails this branch.
                return !propertyGetter(validable).Any(x => x.SpeedReference != null);
            }
            // A null speed reference on a later spectrum fails the check here.
            return !propertyGetter(validable).Any(x => !speed.Equals(x.SpeedReference));
        }
    }
}
