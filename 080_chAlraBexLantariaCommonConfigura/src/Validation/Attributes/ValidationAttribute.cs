/*
 * Base class for property validation attributes. It holds the result message id, the severity
 * level and an optional Condition, and each subclass supplies its own Validator through
 * GetValidator. GetResultMessage builds message arguments: the node type name and the localized
 * property display name first, then any subclass-specific arguments.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Several validation attributes may sit on one property, and derived classes inherit them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public abstract class ValidationAttribute : Attribute
    {
        private readonly Guid m_id;

        private ValidationResultLevel m_level;

        /// <summary>
        /// Level defaults to Warning.
        /// </summary>
        protected ValidationAttribute(string resultMessageGuid)
            : this(resultMessageGuid, ValidationResultLevel.Warning)
        {
        }

        protected ValidationAttribute(string resultMessageGuid, ValidationResultLevel level)
        {
            // The string must parse as a Guid; otherwise the constructor throws, when the
            // attribute is instantiated.
            this.m_id = new Guid(resultMessageGuid);
            this.m_level = level;
        }

        public abstract Validator GetValidator();

        /// <summary>
        /// Set by subclasses such as RangeValidationAttribute and StringLengthValidationAttribute;
        /// null means no guard.
        /// </summary>
        public Condition Condition
        {
            get;
            set;
        }

        public ValidationResultLevel Level
        {
            get
            {
                return this.m_level;
            }
            set
            {
                this.m_level = value;
            }
        }

        /// <summary>
        /// For PropertyComparisonWithValidationAttribute, this gives five arguments: type name,
        /// property name, sub-property name, other property name and operator.
        /// </summary>
        public ValidationResultMessage GetResultMessage(IConfigurationNode configurationNode, PropertyInfo property)
        {
            var arguments = new List<object> { configurationNode.Type.Name, this.GetPropertyDisplayName(configurationNode, property) };

            arguments.AddRange(this.GetSpecificMessageArguments(configurationNode, property));
            
            return new ValidationResultMessage(this.m_id, arguments.ToArray());
        }

        public virtual ValidationResultSource GetResultValueSource(IConfigurationNode configurationNode, PropertyInfo property)
        {
            return null;
        }

        protected string GetPropertyDisplayName(IConfigurationNode configurationNode, PropertyInfo property)
        {
            return this.GetPropertyDisplayName(configurationNode.GetType(), property);
        }

        protected string GetPropertyDisplayName(PropertyInfo property)
        {
            return this.GetPropertyDisplayName(property.DeclaringType, property);
        }

        /// <summary>
        /// Finds the localized descriptor of the same name on the given type; a null property or no
        /// match gives an empty string.
        /// </summary>
        protected string GetPropertyDisplayName(Type type, PropertyInfo property)
        {
            if (property != null)
            {
                PropertyDescriptor prop = ConfigurationNode.GetLocalizedProperties(type).Cast<PropertyDescriptor>().FirstOrDefault(p => p.Name == property.Name);
                if (prop != null)
                {
                    return prop.DisplayName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds no extra arguments unless overridden.
        /// </summary>
        protected virtual IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
        {
            return new object[0];
        }
    }
}
