/*
 * Enforces uniqueness at class level. It gathers the nodes of the same runtime type within a
 * scope, drops the node itself, and compares one named property against each of the rest. The
 * first equal value makes the node invalid. Whether the search goes below the scope's direct
 * children depends on SearchRecursive.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Lantaria.Localization;

    public class UniqueClassValidator : Validator
    {
        private readonly IUniqueClassDefinition m_uniqueDef;

        public UniqueClassValidator(IUniqueClassDefinition def)
        {
            this.m_uniqueDef = def;
        }

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            // Uses the one-argument GetProperty, so only public properties are found; a missing
            // one throws ArgumentException.
            PropertyInfo otherProp = configurationNode.GetType().GetProperty(this.m_uniqueDef.Property);
            if (otherProp == null)
            {
                throw new ArgumentException(
                    string.Format(
                        "Property \"{0}\" of class \"{1}\"  not found.",
                        this.m_uniqueDef.Property,
                        configurationNode.GetType().Name));
            }

            List<IConfigurationNode> nodes = new List<IConfigurationNode>();

            // The scope path is resolved with GetScope. The first call passes recurse true, so the
            // scope's direct children are visited in every case.
            this.FindNodesInScope(this.GetScope(configurationNode, this.m_uniqueDef.Scope), configurationNode.GetType(), nodes, true);
            // Without this, the node would match its own value.
            nodes.Remove(configurationNode);
            object otherPropNodeValue = otherProp.GetValue(configurationNode, null);
            foreach (var node in nodes)
            {
                // Branches on the type of this node's value; a null value is compared as an object.
                if (otherPropNodeValue is string)
                {
                    string valueString = (string)otherPropNodeValue;
                    string nodeString = (string)otherProp.GetValue(node, null);
                    // Case folding lowers both strings with ToLower; a null peer value stays null,
                    // so it never equals a string.
                    if (!this.m_uniqueDef.CaseSensitive)
                    {
                        valueString = valueString.ToLower();
                        nodeString = nodeString == null ? null : nodeString.ToLower();
                    }

                    if (valueString == nodeString)
                    {
                        return false;
                    }
                }
                else if (object.Equals(otherProp.GetValue(node, null), otherPropNodeValue))
                {
                    // For non-string values, object.Equals also treats two nulls as equal, so two
                    // unset values collide.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the scope itself when its type fits. After the first level, recursion continues
        /// only if SearchRecursive is true: when it is false, the result is the scope plus its
        /// direct children.
        /// </summary>
        protected override void FindNodesInScope(IConfigurationNode scope, Type type, List<IConfigurationNode> nodes, bool recurse)
        {
            if (type.IsAssignableFrom(scope.GetType()) && !nodes.Contains(scope))
            {
                nodes.Add(scope);
            }

            if (recurse)
            {
                recurse = this.m_uniqueDef.SearchRecursive;
                foreach (IConfigurationNode node in scope.GetChildren())
                {
                    this.FindNodesInScope(node, type, nodes, recurse);
                }
            }
        }
    }
}
