using System;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    /// <summary>
    /// Identifies where a validation failed: the node plus the property path. Two sources are equal
    /// when they have the same node and the same dotted property path, so the PropertyInfo
    /// instances themselves are not compared.
    /// </summary>
    public class ValidationResultSource
    {
        #region Private Fields

        private readonly IConfigurationNode m_node;
        private readonly PropertyInfo[] m_propertyInfos;

        #endregion

        #region Public Properties

        public IConfigurationNode Node { get { return m_node; } }

        public PropertyInfo[] PropertyInfos { get { return m_propertyInfos; } }

        /// <summary>
        /// Returns a fully qualified property name of the corresponding property. Returns an empty string if no property is associated with the source.
        /// </summary>
        public string FullPropertyName
        {
            get
            {
                // With no properties the name is empty. Equals and GetHashCode then compare
                // node-only sources on the node alone.
                if (!PropertyInfos.Any())
                {
                    return string.Empty;
                }

                // Names are joined in array order. For example, properties Shaft then Length give
                // "Shaft.Length".
                string name = m_propertyInfos[0].Name;
                for (int i = 1; i < PropertyInfos.Count(); ++i)
                {
                    name += "." + m_propertyInfos[i].Name;
                }
                return name;
            }
        }

        #endregion

        #region Public Constructors

        /// <param name="node">The configuration node, where the validation failed.</param>
        /// <param name="propertyInfos">The properties involved in the validation that failed.</param>
        public ValidationResultSource(IConfigurationNode node, PropertyInfo[] propertyInfos)
        {
            m_node = node;
            m_propertyInfos = propertyInfos;
        }

        /// <param name="node">The configuration node, where the validation failed.</param>
        /// <param name="propertyInfo">The property involved in the validation that failed.</param>
        public ValidationResultSource(IConfigurationNode node, PropertyInfo propertyInfo)
            : this(node, new PropertyInfo[] { propertyInfo })
        {
            // This check runs only after the chained constructor has already stored the
            // one-element array.
            if (propertyInfo == null)
            {
                throw new ArgumentException($"{nameof(propertyInfo)} can`t be null");
            }
        }

        /// <param name="node">The configuration node, where the validation failed.</param>
        public ValidationResultSource(IConfigurationNode node)
            : this(node, new PropertyInfo[0])
        {
        }

        #endregion

        #region Object Members

        public override string ToString()
        {
            return string.Format("Node of type: {0}, with name: \"{1}\"", m_node.Type.Name, m_node.Name);
        }

        public override bool Equals(object obj)
        {
            ValidationResultSource resultSource = obj as ValidationResultSource;
            // Equality depends on the node's own Equals, so both nodes must implement it
            // consistently.
            return resultSource != null && m_node.Equals(resultSource.m_node) && FullPropertyName == resultSource.FullPropertyName;
        }

        public override int GetHashCode()
        {
            // Summing the two hashes keeps equal sources on equal hash codes, because Equals
            // compares exactly the node and FullPropertyName.
            return m_node.GetHashCode() + FullPropertyName.GetHashCode();
        }

        #endregion
    }
}
