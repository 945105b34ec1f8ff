/*
 * Holds an optional guard that range and string-length validators check before they test a
 * property. IsFulfilled reads the named property from the node by reflection and compares it with
 * the stored Value using the stored operation. Equal and NotEqual use Equals. Ordering operators
 * compare strings with CompareTo, and compare anything else as floats, either through
 * PhysicalValue.ConvertToReference or through IConvertible. A guard with no property or with
 * LogicalOperation.None is inactive, and every node then passes it.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Reflection;

    using Lantaria.Localization;

    public class Condition : ICondition
    {
        #region Fields

        /// <summary>
        /// Right-hand side of the comparison; its runtime type, not the property's, decides between
        /// the string, PhysicalValue and IConvertible branches.
        /// </summary>
        private object m_value;
        private string m_property;
        private LogicalOperation m_operation;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// False when no property is named or the operation is None; IsFulfilled then returns true
        /// without any reflection. An empty property name still counts as set and fails the lookup.
        /// </summary>
        public bool UseCondition
        {
            get
            {
                return this.m_property != null && this.m_operation != LogicalOperation.None;
            }
        }

        public string Property
        {
            get
            {
                return this.m_property;
            }

            set
            {
                this.m_property = value;
            }
        }

        public object Value
        {
            get
            {
                return this.m_value;
            }

            set
            {
                this.m_value = value;
            }
        }

        public LogicalOperation Operation
        {
            get
            {
                return this.m_operation;
            }

            set
            {
                this.m_operation = value;
            }
        }

        #endregion Public Properties

        #region Constructors and Destructors

        /// <summary>
        /// Stores the arguments as given; a null property or LogicalOperation.None yields an
        /// inactive guard.
        /// </summary>
        public Condition(string property, object value, LogicalOperation operation)
        {
            this.m_property = property;
            this.m_value = value;
            this.m_operation = operation;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// Returns whether the node's property stands in the configured relation to Value; an
        /// inactive guard is fulfilled for every node.
        /// </summary>
        public bool IsFulfilled(IConfigurationNode node)
        {
            if (!this.UseCondition)
            {
                return true;
            }

            // Looks at public and non-public instance properties of the node's runtime type; a
            // missing name throws ArgumentException rather than returning false.
            PropertyInfo prop = node.GetType().GetProperty(this.Property, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (prop == null)
            {
                throw new ArgumentException(string.Format("Property \"{0}\" of class \"{1}\"  not found.", this.Property, node.GetType().Name));
            }

            var value = prop.GetValue(node, null);

            // Equality goes through object.Equals on the node's value, so both types must match: a
            // boxed int 5 does not equal a boxed long 5.
            switch (this.Operation)
            {
                case LogicalOperation.Equal:
                    return value.Equals(this.Value);

                case LogicalOperation.NotEqual:
                    return !value.Equals(this.Value);
                default:
                    float fValue;
                    float fValueProp;
                    // The string branch casts the node's value to string too. With property "b"
                    // and Value "a", "b".CompareTo("a") is positive, so More is true.
                    if (this.Value is string)
                    {
                        var sPropValue = (string)this.Value;
                        var sValueProp = (string)value;
                        switch (this.Operation)
                        {
                            case LogicalOperation.Less:
                                return sValueProp.CompareTo(sPropValue) < 0;

                            case LogicalOperation.LessOrEqual:
                                return sValueProp.CompareTo(sPropValue) <= 0;

                            case LogicalOperation.More:
                                return sValueProp.CompareTo(sPropValue) > 0;

                            case LogicalOperation.MoreOrEqual:
                                return sValueProp.CompareTo(sPropValue) >= 0;
                            default:
                                throw new NotSupportedException("Operator \"" + this.Operation.ToString()
                                                                + "\" is not supported within a Condition.");
                        }
                    }
                    
                    // Both sides are reduced by ConvertToReference and their float Value parts
                    // compared, so the node's property must also hold a PhysicalValue.
                    if (this.Value is PhysicalValue)
                    {
                        fValueProp = ((PhysicalValue)value).ConvertToReference().Value;
                        fValue = ((PhysicalValue)this.Value).ConvertToReference().Value;
                    }
                    else if (this.Value is IConvertible)
                    {
                        // Both sides become floats with LantariaCultureInfo.CurrentCulture. With a
                        // property of 12.5 and a Value of 10, More gives 12.5 > 10, which is true.
                        fValueProp = ((IConvertible)value).ToSingle(LantariaCultureInfo.CurrentCulture);
                        fValue = ((IConvertible)this.Value).ToSingle(LantariaCultureInfo.CurrentCulture);
                    }
                    else
                    {
                        throw new NotSupportedException(string.Format("Unsupported condition property type \"{0}\"", prop.PropertyType.Name));
                    }
                    // Only the four ordering operators reach this switch, because Equal and
                    // NotEqual returned earlier; any other operation throws.
                    switch (this.Operation)
                    {
                        case LogicalOperation.Less:
                            return fValueProp < fValue;

                        case LogicalOperation.LessOrEqual:
                            return fValueProp <= fValue;

                        case LogicalOperation.More:
                            return fValueProp > fValue;

                        case LogicalOperation.MoreOrEqual:
                            return fValueProp >= fValue;
                        default:
                            throw new NotSupportedException("Operator \"" + this.Operation.ToString()
                                                            + "\" is not supported within a Condition.");
                    }
            }
        }

        #endregion Public Methods and Operators
    }
}
