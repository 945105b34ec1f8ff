/*
 * Wraps one configuration object and exposes its values as named bindable properties for data
 * binding. The constructor rejects null, then calls RegisterProperties before
 * RegisterDependencies. That order lets overrides fill the name-to-property dictionary first, so
 * dependency registration can look those entries up. A dependency wires a registered property to a
 * source property, either one on this node or a dotted path wrapped in a nested property, so the
 * dependent property re-notifies when the source changes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes
{
    public class BaseConfiguratorGraphNode<TObject> : IConfiguratorGraphNode, IBindingSource where TObject : Lantaria.Common.Configuration.IConfigurationNode
    {
        #region Constants

        /// <summary>
        /// Accepts a letter followed by letters or digits: "Name" and "Name2" pass, while "2Name"
        /// and "Parent.Name" do not.
        /// </summary>
        private const string SIMPLE_PROPERTY_NAME_REGEX = @"^[A-Za-z][A-Za-z0-9]*$";
        /// <summary>
        /// Matches two or more simple names joined by dots, such as "Parent.Name" or "A.B.C". A
        /// single name or a trailing dot fails.
        /// </summary>
        private const string COMPOSED_PROPERTY_NAME_REGEX = @"^([A-Za-z][A-Za-z0-9]*)(\.[A-Za-z][A-Za-z0-9]*)+$";

        #endregion

        #region Private Fields

        private readonly TObject m_configurationObject;
        private readonly Dictionary<string, BindableProperty> m_properties;

        #endregion

        #region Public Properties

        public TObject ConfigurationObject => m_configurationObject;

        Lantaria.Common.Configuration.IConfigurationNode IConfiguratorGraphNode.ConfigurationObject => m_configurationObject;

        #endregion

        #region IBindingSource Members

        /// <summary>
        /// Throws KeyNotFoundException for an unregistered name, so use TryGetProperty when the
        /// name may be missing.
        /// </summary>
        IBindableProperty IBindingSource.this[string propertyName] => m_properties[propertyName];

        #endregion

        #region Constructor

        public BaseConfiguratorGraphNode(TObject configurationObject)
        {
            if (configurationObject == null)
            {
                throw new ArgumentNullException(nameof(configurationObject));
            }

            m_configurationObject = configurationObject;
            m_properties = new Dictionary<string, BindableProperty>();

            // Both are virtual calls made from the base constructor. Their overrides therefore run
            // before the derived constructor body and cannot rely on anything that body sets.
            RegisterProperties();
            RegisterDependencies();
        }

        #endregion

        #region IBindingSource Members

        bool IBindingSource.ExistsProperty(string propertyName)
        {
            return m_properties.ContainsKey(propertyName);
        }

        bool IBindingSource.TryGetProperty(string propertyName, out IBindableProperty property)
        {
            bool result = m_properties.TryGetValue(propertyName, out BindableProperty value);
            property = value;

            return result;
        }

        #endregion

        #region Protected Virtual Methods

        protected virtual void RegisterProperties() {}

        #endregion

        #region Protected Methods

        protected void RegisterProperty(BindableProperty property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            // Names become the dictionary keys used by binding lookups. A name that is already
            // registered makes Dictionary.Add throw ArgumentException.
            if (!Regex.IsMatch(property.Name, SIMPLE_PROPERTY_NAME_REGEX))
            {
                throw new ArgumentException(@"Contains invalid characters.", nameof(property));
            }

            m_properties.Add(property.Name, property);
        }

        protected virtual void RegisterDependencies() {}

        /// <summary>
        /// The dependent property must already be registered, otherwise the final lookup throws
        /// KeyNotFoundException. A simple source name must be registered as well.
        /// </summary>
        protected void RegisterDependency(string dependentPropertyName, string sourcePropertyName)
        {
            if (!Regex.IsMatch(dependentPropertyName, SIMPLE_PROPERTY_NAME_REGEX))
            {
                throw new ArgumentException(@"Contains invalid characters.", nameof(dependentPropertyName));
            }

            BindableProperty property;
            if (Regex.IsMatch(sourcePropertyName, SIMPLE_PROPERTY_NAME_REGEX))
            {
                property = m_properties[sourcePropertyName];
            }
            else if (Regex.IsMatch(sourcePropertyName, COMPOSED_PROPERTY_NAME_REGEX))
            {
                // A dotted source such as "Parent.Name" is not looked up in the dictionary. It is
                // wrapped in a new nested property built from this node and the full path.
                property = new LantariaNestedBindableProperty(this, sourcePropertyName);
            }
            else
            {
                throw new ArgumentException(@"Contains invalid characters.", nameof(sourcePropertyName));
            }

            m_properties[dependentPropertyName].AddDependency(property);
        }
        #endregion
    }
}
