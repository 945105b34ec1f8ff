/*
 * Compares a string property with a fixed literal, ordinally and with or without case, passing on
 * equality or inequality depending on the configured operator. The ordering operators are rejected
 * when IsValid runs, not at construction. No message arguments are supplied.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class StringWithLitteralValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        private readonly string _valueToCompare;
        private readonly ComparisonOperator _comparisonOperator;

        private readonly bool _caseSensistive;

        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.NameNotEmpty;

        public StringWithLitteralValidator(string valueToCompare, ComparisonOperator comparisonOperator, bool caseSensistive)
        {
            // A null literal is rejected; an empty literal is allowed.
            _valueToCompare = valueToCompare ?? throw new ArgumentNullException(nameof(valueToCompare));
            _comparisonOperator = comparisonOperator;
            _caseSensistive = caseSensistive;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var val = propertyGetter(validable);

            // A null value fails for both Equal and NotEqual.
            if (val == null)
            {
                return false;
            }

            // Ordinal comparison works on character codes without culture rules; OrdinalIgnoreCase
            // also treats "ABC" and "abc" as equal.
            var comparisonType = _caseSensistive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            switch (_comparisonOperator)
            {

                case ComparisonOperator.Equal:
                    return _valueToCompare.Equals(val, comparisonType);
                case ComparisonOperator.NotEqual:
                    return !_valueToCompare.Equals(val, comparisonType);
                // Less, LessOrEqual, Greater and GreaterOrEquals throw NotSupportedException on
                // every call, so such an instance fails at validation time.
                case ComparisonOperator.Less:
                case ComparisonOperator.LessOrEqual:
                case ComparisonOperator.Greater:
                case ComparisonOperator.GreaterOrEquals:
                    throw new NotSupportedException();
                // Any value outside the enum's named members ends here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationNode configurationNode,
            PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            return new object[0];
        }
    }
}
