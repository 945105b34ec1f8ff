/*
 * Compares one property of a configuration node with another property of the same node, using one
 * of six comparison operators. The other property is read through a getter given at construction,
 * and its name is kept only to find its display name for the failure message. IsValid turns any
 * exception thrown while reading or comparing into a logged failure. GetSpecificMessageArguments
 * finds the other property by reflection on the node's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class ComparisonWithValidator<TValidable, TProperty> : ConfigurationValidatorBase<TValidable, TProperty>
        where TProperty : IComparable
    {
        #region Private Constants

        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each
        /// TValidable/TProperty combination gets its own logger field, all obtained under the same
        /// name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("Core/Lantaria.Common.Configuration/Validation/Validators/ComparisonWithValidator.cs");
        #endregion

        #region Private Fields

        private readonly ComparisonOperator _operator;
        private readonly Func<TValidable, TProperty> _otherPropertyGetter;

        private readonly string _otherPropertyName;

        #endregion

        #region Public Constructors

        public ComparisonWithValidator(ComparisonOperator comparisonOperator, Func<TValidable, TProperty> otherPropertyGetter, string otherPropertyName)
        {
            if (otherPropertyGetter == null)
            {
                throw new ArgumentNullException("otherPropertyGetter");
            }

            // An empty name is rejected with ArgumentNullException just like null, because the
            // name is needed later to look up the property by reflection.
            if (string.IsNullOrEmpty(otherPropertyName))
            {
                throw new ArgumentNullException("otherPropertyName");
            }

            _operator = comparisonOperator;
            _otherPropertyGetter = otherPropertyGetter;
            _otherPropertyName = otherPropertyName;
        }

        #endregion

        #region Overrides

        public override Guid DefaultResultMessageId
        {
            get
            {
                // This is the same value as
                // LantariaValidationResultMessageProvider.DefaultPropertyComparisonValidation, written
                // as a literal.
                return new Guid("5DBE3168-06C5-457f-AEC3-D5F2D9447CF7");
            }
        }

        public override bool IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession)
        {
            try
            {
                TProperty propValue = propertyGetter(validable);
                TProperty otherValue = _otherPropertyGetter(validable);
                // If either value is null the check passes, so a comparison is only made when both
                // properties of the node hold a value.
                if (propValue == null || otherValue == null)
                {
                    return true;
                }
                switch (_operator)
                {
                    case ComparisonOperator.Equal:
                        return Equals(propValue, otherValue);

                    case ComparisonOperator.NotEqual:
                        return !Equals(propValue, otherValue);

                    case ComparisonOperator.Less:
                        return propValue.CompareTo(otherValue) < 0;

                    case ComparisonOperator.LessOrEqual:
                        return propValue.CompareTo(otherValue) <= 0;

                    case ComparisonOperator.Greater:
                        return propValue.CompareTo(otherValue) > 0;

                    case ComparisonOperator.GreaterOrEquals:
                        return propValue.CompareTo(otherValue) >= 0;

                    default:
                        throw new NotSupportedException();
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown by either getter or by CompareTo is logged and reported as
                // a failed validation instead of reaching the caller.
                _logger.Error(ex, "ComparisonWithValidator comparison failed.");
                return false;
            }
        }

        protected override IEnumerable<Object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // The lookup includes non-public and inherited instance properties of the node's
            // runtime type. If none matches, GetPropertyDisplayName returns an empty string for
            // it.
            PropertyInfo otherPropInfo = configurationNode.GetType().GetProperty(
                                         _otherPropertyName,
                                         BindingFlags.NonPublic | BindingFlags.Public
                                         | BindingFlags.FlattenHierarchy | BindingFlags.Instance);
            if (property == null)
            {
                throw new NotSupportedException(String.Format("Property '{0}' not found.", _otherPropertyName));
            }

            // Arguments {2}, {3} and {4} follow the base class's node type name and property
            // display name. They are the operator text, the other property's display name and the
            // inverted operator text.
            return new object[] {
                _operator.ToLocalizedString(),
                GetPropertyDisplayName(configurationNode, otherPropInfo),
                _operator.Invert().ToLocalizedString() };
        }

        #endregion
    }
}
