/*
 * Fails when the sequence returned by the getter contains a duplicate, found by comparing its
 * distinct count with its total count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class UniqueSequenceValidator<TValidable, T> : ConfigurationValidatorBase<TValidable, IEnumerable<T>> where T : IComparable
    {
        public override bool IsValid(TValidable validable, Func<TValidable, IEnumerable<T>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The getter runs twice. For [1, 2, 2], distinct is 2 and total is 3, so it fails; an
            // empty sequence passes.
            var distinct = propertyGetter(validable).Distinct().Count();
            var total = propertyGetter(validable).Count();
            if (distinct < total)
            {
                return false;
            }
            return true;
        }
    }
}
