/*
 * Checks one sub-property across two properties of a node. It reads the decorated property and a
 * sibling property, takes the same named sub-property from both values, and compares the two
 * results with the configured operator.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Reflection;

    using Lantaria.Localization;

    public class PropertyComparisonWithValidator : Validator
    {
        #region Fields

        private readonly string m_propertyName;
        private readonly string m_otherProperty;
        private readonly LogicalOperation m_operator;

        #endregion Fields

        #region Constructors and Destructors

        public PropertyComparisonWithValidator(string propertyName, string otherProperty, LogicalOperation logicalOperator)
        {
            this.m_propertyName = propertyName;
            this.m_otherProperty = otherProperty;
            this.m_operator = logicalOperator;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// A null parent value on either side makes the node valid, and so does a null sub-property
        /// on both sides. A null sub-property on the decorated side alone makes it invalid.
        /// </summary>
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // The sibling is searched among public and non-public instance members, with inherited
            // ones included.
            PropertyInfo otherProp = configurationNode.GetType().GetProperty(this.m_otherProperty, BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Instance);
            object propVal = property.GetValue(configurationNode, null);
            object otherPropVal = otherProp.GetValue(configurationNode, null);
            if (propVal == null || otherPropVal == null)
            {
                return true;
            }

            // The sub-property is resolved once on the decorated property's declared type and then
            // applied to both values, so the sibling's value has to carry that same property.
            PropertyInfo prop = property.PropertyType.GetProperty(this.m_propertyName, BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.Instance);
            {
                var p = prop.GetValue(propVal, null);
                var o = prop.GetValue(otherPropVal, null);
                // Both sides missing counts as agreement; only the decorated side missing counts
                // as a failure.
                if (p == null && o == null)
                {
                    return true;
                }

                if (p == null)
                {
                    return false;
                }

                // Ordering casts the decorated side to IComparable. For example p = 3, o = 5 and
                // Less gives CompareTo < 0, which is valid.
                switch (this.m_operator)
                {
                    case LogicalOperation.Equal:
                        return p.Equals(o);

                    case LogicalOperation.NotEqual:
                        return !p.Equals(o);

                    case LogicalOperation.Less:
                        return ((IComparable)p).CompareTo(o) < 0;

                    case LogicalOperation.LessOrEqual:
                        return ((IComparable)p).CompareTo(o) <= 0;

                    case LogicalOperation.More:
                        return ((IComparable)p).CompareTo(o) > 0;

                    case LogicalOperation.MoreOrEqual:
                        return ((IComparable)p).CompareTo(o) >= 0;
                }
            }

            // Reached only for an operator outside the six handled cases, such as None.
            throw new NotSupportedException("Operator \"" + this.m_operator.ToString()
                                          + "\" is not supported with the attribute class \"" + typeof(PropertyComparisonWithValidationAttribute).Name + "\"");
        }

        #endregion Public Methods and Operators
    }
}
