/*
 * Validates a string property against an optional minimum and an optional maximum length, both
 * inclusive. The same three cases (min only, max only, or both) select both the default message id
 * and the arguments passed with it. The constructor guarantees at least one bound, which keeps the
 * NotSupportedException branches from being reached.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class StringLengthValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        /// <summary>
        /// Null means the bound is not checked.
        /// </summary>
        private readonly int? m_min;
        private readonly int? m_max;

        public override Guid DefaultResultMessageId
        {
            get
            {
                if (m_min.HasValue)
                {
                    if (m_max.HasValue)
                    {
                        return LantariaValidationResultMessageProvider.DefaultStringLenghtMinMax;
                    }
                    return LantariaValidationResultMessageProvider.DefaultStringLenghtMin;
                }
                if (m_max.HasValue)
                {
                    return LantariaValidationResultMessageProvider.DefaultStringLenghtMax;
                }
                throw new NotSupportedException();
            }
        }

        public StringLengthValidator(int? min, int? max)
        {
            // Passing neither bound is rejected here, so every constructed instance has at least
            // one.
            if (!min.HasValue && !max.HasValue)
            {
                throw new ArgumentException("At least min or max has to be specified.");
            }
            m_min = min;
            m_max = max;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var val = propertyGetter(validable);

            // A null string passes regardless of the bounds.
            if (val == null)
            {
                return true;
            }

            // Bounds are inclusive: with min 3 and max 5, "ab" fails, "abc" and "abcde" pass, and
            // "abcdef" fails.
            if (m_min.HasValue && val.Length < m_min.Value)
            {
                return false;
            }

            if (m_max.HasValue && val.Length > m_max.Value)
            {
                return false;
            }
            return true;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            if (m_min.HasValue)
            {
                if (m_max.HasValue)
                {
                    // Arguments are ordered min, then max.
                    return new object[] { m_min.Value, m_max.Value };
                }
                return new object[] { m_min.Value };
            }
            if (m_max.HasValue)
            {
                return new object[] { m_max.Value };
            }
            throw new NotSupportedException();
        }
    }
}
