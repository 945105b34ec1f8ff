/*
 * Checks that a value read from the validable occurs at most once in a sequence also read from it.
 * Both come from getters given at construction, not from the property getter passed to IsValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class UniqueInSequenceValidator<TValidable, TValue, TSequence> : ConfigurationValidatorBase<TValidable, TSequence>
        where TSequence : IEnumerable<TValue>
    {
        private readonly Func<TValidable, TValue> _valueGetter;
        private readonly Func<TValidable, TSequence> _sequenceGetter;

        public UniqueInSequenceValidator(Func<TValidable, TValue> valueGetter, Func<TValidable, TSequence> sequenceGetter)
        {
            _valueGetter = valueGetter;
            _sequenceGetter = sequenceGetter;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, TSequence> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var val = _valueGetter(validable);
            // Static Equals handles null on either side. With sequence [a, b, a] and value a, the
            // count is 2 and validation fails, while zero or one occurrence passes.
            return _sequenceGetter(validable).Count(i => Equals(i,val)) <= 1;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TSequence> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            return new object[] { _valueGetter(validable) };
        }
    }
}
