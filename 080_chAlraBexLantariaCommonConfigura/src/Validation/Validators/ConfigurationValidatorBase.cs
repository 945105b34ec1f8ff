/*
 * Common base for configuration validators: subclasses implement IsValid and may add message
 * arguments and a default message id. GetResultMessage builds a ValidationResultMessage whose
 * arguments begin with the node type name and the property's localized display name, followed by
 * whatever GetSpecificMessageArguments supplies. Display names come from the localized property
 * descriptors that ConfigurationNode provides for a type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public abstract class ConfigurationValidatorBase<TValidable, TProperty> : IConfigurationValidator<TValidable, TProperty>
    {
        #region Object Members

        public override string ToString()
        {
            return "Validator: " + GetType().Name;
        }

        #endregion

        #region Public Properties

        public abstract Boolean IsValid(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationValidationSession validationSession);

        #endregion

        #region Public Methods

        /// <summary>
        /// Validators that have a default message override this. Reading it on one that does not
        /// throws NotSupportedException.
        /// </summary>
        public virtual Guid DefaultResultMessageId
        {
            get
            {
                throw new NotSupportedException("You cannot access a representation of this validator, because the validator does not support public");
            }
        }

        /// <summary>
        /// For a node of type X and property P, the arguments start as X's type name and P's
        /// display name. ComparisonValidator then appends three more, giving five in total.
        /// </summary>
        public ValidationResultMessage GetResultMessage(Guid resultMessageId, TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            List<object> arguments = new List<object> { configurationNode.Type.Name, GetPropertyDisplayName(configurationNode, property) };
            arguments.AddRange(GetSpecificMessageArguments(validable, propertyGetter, configurationNode, property, validationSession));
            return new ValidationResultMessage(resultMessageId, arguments.ToArray());
        }

        public ValidationResultSource GetResultValueSource(IConfigurationNode configurationNode, PropertyInfo property)
        {
            return null;
        }

        #endregion

        protected string GetPropertyDisplayName(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // Uses the node's runtime type, which may be a subclass of the property's declaring
            // type. The overload that takes only a PropertyInfo uses the declaring type instead.
            return GetPropertyDisplayName(configurationNode.GetType(), property);
        }

        protected string GetPropertyDisplayName(PropertyInfo property)
        {
            return GetPropertyDisplayName(property.DeclaringType, property);
        }

        protected String GetPropertyDisplayName(Type type, PropertyInfo property)
        {
            if (property != null)
            {
                IEnumerable<PropertyDescriptor> properties = ConfigurationNode.GetLocalizedProperties(type).Cast<PropertyDescriptor>();
                // Descriptors are matched by property name alone. A null property or no matching
                // descriptor yields an empty string rather than an exception.
                PropertyDescriptor propertyDescriptor = properties.FirstOrDefault(p => p.Name == property.Name);
                if (propertyDescriptor != null)
                {
                    return propertyDescriptor.DisplayName;
                }
            }
            return String.Empty;
        }


        /// <summary>
        /// By default no arguments are added, so the message gets only the type name and the
        /// display name.
        /// </summary>
        protected virtual IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, TProperty> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            return new object[] { };
        }
    }
}
