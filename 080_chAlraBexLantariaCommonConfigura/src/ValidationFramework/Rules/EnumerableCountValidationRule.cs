/*
 * Checks how many elements a selected collection holds against a fixed number: at most, at least,
 * or exactly that many. The constructor fixes the error template up front, using the caller's
 * template or the default that matches the check. When a node fails, the error arguments get the
 * fixed number as text after the base arguments. Both the constructor and Validate throw
 * ArgumentOutOfRangeException for an unknown check type.
 */
using System;
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Common;
using ConfigurationValidable = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules
{
    public class EnumerableCountValidationRule<T, TObj> : ValidationRule<T, TObj>
        where T : ConfigurationValidable
        where TObj: IEnumerable
    {
        /// <summary>
        /// Chooses which of the three comparisons Validate applies to the element count.
        /// </summary>
        private readonly EnumerableCountValidationType _countValidationType;
        /// <summary>
        /// The bound that the element count is compared with. It is also reported as text in the
        /// error message.
        /// </summary>
        private readonly int _count;

        public EnumerableCountValidationRule(
            ValidationResultLevel level, 
            Expression<Func<T, TObj>> valueGetter,
            EnumerableCountValidationType countValidationType, 
            int count,
            Func<T, string> errorTemplate = null, 
            Func<T, bool> isApplicable = null,
            Expression<Func<T, object>> propertyChainGetterOverride = null) 
            : base(level, null, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _countValidationType = countValidationType;
            _count = count;

            // A custom template skips the switch, so an unknown check type then passes
            // construction and only throws when Validate runs.
            if(errorTemplate != null)
            {
                ErrorTemplate = errorTemplate;
            }

            else switch (countValidationType)
            {
                case EnumerableCountValidationType.MaximumCount:
                    ErrorTemplate = o => ValidationRule.EnumerableCountValidationMaximumCountValidation_DefaultMessage;
                    break;

                case EnumerableCountValidationType.MinimumCount:
                    ErrorTemplate = o => ValidationRule.EnumerableCountValidationMinimumCountValidation_DefaultMessage;
                    break;

                case EnumerableCountValidationType.Count:
                    ErrorTemplate = o => ValidationRule.EnumerableCountValidationCountValidation_DefaultMessage;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(countValidationType), countValidationType, null);
            }
        }

        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult error)
        {
            var value = ValueGetter(validable);
            // Counting goes through Cast<object>, so any non-generic IEnumerable works. The count
            // is found by enumerating the sequence fully.
            var enumerableValue = value.Cast<object>();
            var count = enumerableValue.Count();

            switch (_countValidationType)
            {
                case EnumerableCountValidationType.MaximumCount:

                    // Exceeding the bound fails. For example, a count of 3 with a bound of 2
                    // fails, while a count of 2 passes.
                    if (count > _count)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }

                    break;

                case EnumerableCountValidationType.MinimumCount:

                    // Falling below the bound fails. For example, a count of 0 with a bound of 1
                    // fails.
                    if (count < _count)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }

                    break;

                case EnumerableCountValidationType.Count:

                    // Any count other than the bound fails. For example, with a bound of 2, counts
                    // of 1 and 3 both fail.
                    if (count != _count)
                    {
                        error = GenerateResult(validable);
                        return false;
                    }

                    break;


                default:
                    throw new ArgumentOutOfRangeException(nameof(_countValidationType), _countValidationType, null);
            }

            error = null;
            return true;
        }

        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, System.Collections.Generic.List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

            // The bound is added as text after the base arguments, so templates refer to it by the
            // next argument index.
            errorMessageArguments.Add(_count.ToString());
        }
    }
}
