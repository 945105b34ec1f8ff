namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// A validator which can check if a property value of a <see cref="IConfigurationNode"/> is unique.
    /// </summary>
    public class UniqueValidator : Validator
    {
        #region Fields

        /// <summary>
        /// Stores the unique definition.
        /// </summary>
        private readonly IUniqueDefinition m_uniqueDef;

        /// <summary>
        /// Only nodes in one of these exact states take part; combined flag values must be listed
        /// exactly.
        /// </summary>
        private readonly IEnumerable<ActivationState> m_activationStates;

        #endregion Fields

        #region Constructors and Destructors

        public UniqueValidator(IUniqueDefinition definition, IEnumerable<ActivationState> activationStates)
        {
            this.m_uniqueDef = definition;
            this.m_activationStates = activationStates;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// Compares the given property with the same property out of the list of 
        /// nodes of a shared scope. If they are the same, the value is not unique => invalid
        /// </summary>
        /// <param name="configurationNode">
        /// The node.
        /// </param>
        /// <param name="property">
        /// The property.
        /// </param>
        /// <returns>
        /// true, if value is valid, false otherwise
        /// </returns>
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            List<IConfigurationNode> nodes = new List<IConfigurationNode>();
            // Peers are collected by the property's declaring type, so any subclass of it in the
            // scope counts.
            this.FindNodesInScope(this.GetScope(configurationNode, this.m_uniqueDef.Scope), property.DeclaringType, nodes, true);
            nodes.Remove(configurationNode);
            object value = property.GetValue(configurationNode, null);
            foreach (var node in nodes.Where(n => this.m_activationStates.Contains(n.ActivationState)))
            {
                // Strings ignore case unless the definition is case-sensitive; null values are compared safely.
                if (value is string && !this.m_uniqueDef.CaseSensitive
                    ? string.Equals((string)property.GetValue(node, null), (string)value, System.StringComparison.CurrentCultureIgnoreCase)
                    : object.Equals(property.GetValue(node, null), value))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion Public Methods and Operators
    }
}
