/*
 * Passes when all spectra returned by the getter share the physical quantity of the first one; a
 * missing quantity is allowed only if every quantity is missing.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SpectraPhysicalQuantityEqualityValidator<TValidable> : ConfigurationValidatorBase<TValidable, IEnumerable<ISpectrumDataEntity>>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.SpectraPhysicalQuantityEquality;

        public override bool IsValid(TValidable validable, Func<TValidable, IEnumerable<ISpectrumDataEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // An empty sequence throws from First.
            var physicalQuantity = propertyGetter(validable).First().PhysicalQuantity;
            if (physicalQuantity == null)
            {
                return !propertyGetter(validable).Any(x => x.PhysicalQuantity != null);
            }
            // A spectrum passes only when the DoIfNotNull call, which compares its quantity with
            // the first one, returns true.
            return !propertyGetter(validable).Any(x => !x.PhysicalQuantity.DoIfNotNull(y => y.Equals(physicalQuantity), false));
        }
    }
}
