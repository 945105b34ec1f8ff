/*
 * Validates one property of a validable against a second property of the same instance, read
 * through a getter given to the constructor. With checkForEquality true the two values must be
 * equal, otherwise they must differ, and DefaultResultMessageId picks the matching default
 * message. For the message, the second property is looked up by name on the configuration node
 * through reflection, and its display name is passed as the single message argument.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Validators
{
    /// <summary>
    /// A validator that compares two properties of the same validable instance.
    /// The  "otherPropertyName" must be the name of the property which shall be compared to the property of the validable.
    /// </summary>
    public class CustomComparisonValidator<TValidable, TProperty> :
        ConfigurationValidatorBase<TValidable, TProperty> where TProperty : IEquatable<TProperty>
    {
        private readonly Func<TValidable, TProperty> _otherPropertyGetter;
        private readonly Func<TProperty, TProperty, bool> _customComparer;
        private readonly string _otherPropertyName;
        private readonly bool _checkForEquality;

        public override Guid DefaultResultMessageId => _checkForEquality ? LantariaValidationResultMessageProvider.DefaultEquatableValidation : LantariaValidationResultMessageProvider.DefaultNotEquatableValidation;

        public CustomComparisonValidator(Func<TValidable, TProperty> otherPropertyGetter,
                                         Func<TProperty, TProperty, bool> customComparer,
                                         string otherPropertyName, bool checkForEquality = true)
        {
            // A null or empty otherPropertyName also raises ArgumentNullException; the name must
            // match a property on the configuration node's runtime type, or building the message
            // later throws NotSupportedException.
            if (otherPropertyGetter == null)
                throw new ArgumentNullException(nameof(otherPropertyGetter));

            if (string.IsNullOrEmpty(otherPropertyName))
                throw new ArgumentNullException(nameof(otherPropertyName));

            _otherPropertyGetter = otherPropertyGetter;
            _customComparer = customComparer;
            _otherPropertyName = otherPropertyName;
            _checkForEquality = checkForEquality;
        }

        public override bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var property = propertyGetter.Invoke(validable);
            var otherProperty = _otherPropertyGetter.Invoke(validable);

            // If either value is null, the result depends only on the mode: in equality mode the
            // check passes, and in inequality mode it fails.
            if (property == null || otherProperty == null)
                return _checkForEquality;

            // object.Equals compares the two values; for example, 5 and 5 are valid when
            // checkForEquality is true and invalid when it is false.
            return _checkForEquality ? object.Equals(property, otherProperty) : !object.Equals(property, otherProperty);
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // Finds public or non-public instance properties, including public ones inherited from
            // base types.
            var propertyInfo = configurationNode.GetType().GetProperty(_otherPropertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            if (propertyInfo == null)
                throw new NotSupportedException("Static Data Entity '" + _otherPropertyName + "' doesn't support CustomComparisonValidator.");

            var otherPropertytDisplayName = GetPropertyDisplayName(configurationNode, propertyInfo);

            return new[] { otherPropertytDisplayName };
        }
    }
}
