/*
 * Declares that a sub-property of the decorated property's value must relate by an operation to
 * the same sub-property of another property's value on the same node. GetValidator passes the
 * sub-property name, the other property and the operation to PropertyComparisonWithValidator.
 * GetSpecificMessageArguments adds the display names and the localized operator to the result
 * message.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System.Collections.Generic;
    using System.Reflection;

    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

    using Lantaria.Localization;

    public class PropertyComparisonWithValidationAttribute : ValidationAttribute
    {
        #region Fields

        /// <summary>
        /// Name of the sub-property, looked up on the decorated property's declared type and read
        /// from both values.
        /// </summary>
        private readonly string m_propertyName;
        private readonly LogicalOperation m_operator;
        /// <summary>
        /// Name of the sibling property on the configuration node whose value supplies the
        /// right-hand side.
        /// </summary>
        private readonly string m_otherProperty;

        #endregion Fields

        #region Constructors and Destructors

        public PropertyComparisonWithValidationAttribute(string propertyName, LogicalOperation comparisonOperator, string otherProperty, string resultMessageGuid, ValidationResultLevel level)
            : base(resultMessageGuid, level)
        {
            this.m_propertyName = propertyName;
            this.m_operator = comparisonOperator;
            this.m_otherProperty = otherProperty;
        }

        /// <summary>
        /// Uses a fixed result message id, so callers only choose the operands, operator and level.
        /// </summary>
        public PropertyComparisonWithValidationAttribute(string propertyName, LogicalOperation comparisonOperator, string otherProperty, ValidationResultLevel level)
            : this(propertyName, comparisonOperator, otherProperty, "CBAF4919-A223-4894-818D-F43F5906E0E7", level)
        {
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public override Validator GetValidator()
        {
            return new PropertyComparisonWithValidator(this.m_propertyName, this.m_otherProperty, this.m_operator);
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// These three arguments follow the node type name and property display name added by the
        /// base class. A property that can't be found gives an empty display name.
        /// </summary>
        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
        {
            PropertyInfo otherProp = configurationNode.GetType().GetProperty(this.m_otherProperty, BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Instance);
            PropertyInfo prop = property.PropertyType.GetProperty(this.m_propertyName, BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Instance);

            return new object[] {
                this.GetPropertyDisplayName(prop),
                this.GetPropertyDisplayName(configurationNode, otherProp),
                this.m_operator.ToLocalizedString()
            };
        }

        #endregion Methods
    }
}
