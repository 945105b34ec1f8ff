/*
 * Adapts a validator written for a sub-property so it can run on a property of an outer object.
 * The outer getter yields the property, which becomes the validable of the inner validator
 * together with the stored sub-property getter.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SubPropertyValidator<TValidable, TProperty, TSubProperty> : ConfigurationValidatorBase<TValidable, TProperty>
    {
        private readonly IConfigurationValidator<TProperty, TSubProperty> m_validator;
        private readonly Func<TProperty, TSubProperty> m_subPropertyGetter;
        private readonly Guid m_resultMessageId;

        /// <summary>
        /// The message id comes from the constructor argument, not from the inner validator.
        /// </summary>
        public override Guid DefaultResultMessageId => m_resultMessageId;

        public SubPropertyValidator(IConfigurationValidator<TProperty, TSubProperty> validator, Func<TProperty, TSubProperty> subPropertyGetter, Guid resultMessageId)
        {
            m_validator = validator;
            m_subPropertyGetter = subPropertyGetter;
            m_resultMessageId = resultMessageId;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var property = propertyGetter(validable);
            return m_validator.IsValid(property, m_subPropertyGetter, validationSession);
        }
    }
}
