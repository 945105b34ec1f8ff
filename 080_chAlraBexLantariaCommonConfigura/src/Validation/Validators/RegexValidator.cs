/*
 * Validates a string property against one or more regular expression patterns and passes when any
 * of them matches. The patterns are fixed at construction. IsValid reads the value through the
 * supplied getter, and GetSpecificMessageArguments hands the pattern collection and the current
 * value to the message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class RegexValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {
        private readonly IEnumerable<string> m_regexPatterns;

        public override Guid DefaultResultMessageId => new Guid(LantariaValidationResultMessageProvider.RegexValidator);

        public RegexValidator(string regexPattern)
        {
            // The single-pattern constructor rejects both null and empty patterns and wraps the
            // pattern in a one-element array.
            if (string.IsNullOrEmpty(regexPattern))
            {
                throw new ArgumentNullException("regexPattern");
            }
            m_regexPatterns = new string[] { regexPattern };
        }

        public RegexValidator(IEnumerable<string> regexPatterns)
        {
            if (regexPatterns == null)
            {
                throw new ArgumentNullException("regexPatterns");
            }
            // The sequence is stored as given and enumerated again on every call, so an empty
            // collection makes every value fail.
            m_regexPatterns = regexPatterns;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var val = propertyGetter(validable);
            // A null value fails rather than being skipped.
            if (val == null)
            {
                return false;
            }
            foreach (var pattern in m_regexPatterns)
            {
                // Matching is unanchored, so the pattern "\d+" accepts "ab12"; anchors have to be
                // written into the pattern itself.
                if (Regex.IsMatch(val, pattern))
                {
                    return true;
                }
            }
            return false;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            return new object[] { m_regexPatterns, propertyGetter(validable) };
        }
    }
}
