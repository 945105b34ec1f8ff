/*
 * Counts configuration nodes or collection elements and compares the count with an integer
 * reference. When both a scope and a node type are set, nodes of that type are gathered from the
 * scope and the property itself is never read. Otherwise the property is read as a collection,
 * either on the current node or on every node of the property's declaring type within the scope,
 * and the matching elements are summed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class CountValidator : Validator
  {
    private readonly LogicalOperation m_operator;

    private readonly int m_reference;

    private readonly string m_scope;

    private readonly Type m_type;

    private readonly IEnumerable<ActivationState> m_activationStates;


    public CountValidator(string scope, LogicalOperation logicalOperator, int reference, Type type, IEnumerable<ActivationState> activationStates)
    {
      m_operator = logicalOperator;
      m_reference = reference;
      m_scope = scope;
      m_type = type;
      m_activationStates = activationStates;
    }

    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      List<IConfigurationNode> nodes;
      int count = 0;
      // Type.IsAssignableFrom returns false for a null m_type, so a scope without a type goes to
      // the collection-counting branch.
      if (!string.IsNullOrEmpty(m_scope) && typeof(IConfigurationNode).IsAssignableFrom(m_type))
      {
        nodes = new List<IConfigurationNode>();
        FindNodesInScope(GetScope(configurationNode, m_scope), m_type, nodes, true);
        count = nodes.Count(e=> m_activationStates.Contains(e.ActivationState));
      }
      else
      {
        if (string.IsNullOrEmpty(m_scope))
        { 
          nodes = new List<IConfigurationNode> { configurationNode };
        }
        else
        {
          nodes = new List<IConfigurationNode>();
          FindNodesInScope(GetScope(configurationNode, m_scope),
                           property.DeclaringType,
                           nodes, 
                           true);
        }
        foreach (var node in nodes)
        {
          // An element counts if it matches m_type (any element when m_type is null) and, if it is
          // a node, its ActivationState is in m_activationStates. For example, two Active nodes
          // and one in another state give 2 with the default states. A null collection makes Cast
          // throw ArgumentNullException.
          count += ((IEnumerable)property.GetValue(node, null)).Cast<object>().Count(v => (m_type == null || m_type.IsInstanceOfType(v)) && (!(v is IConfigurationNode) || m_activationStates.Contains(((IConfigurationNode)v).ActivationState)));
        }
      }

      switch (m_operator)
      {
        case LogicalOperation.Equal:
          return count == m_reference;

        case LogicalOperation.NotEqual:
          return count != m_reference;

        case LogicalOperation.Less:
          return count < m_reference;

        case LogicalOperation.LessOrEqual:
          return count <= m_reference;

        case LogicalOperation.More:
          return count > m_reference;

        case LogicalOperation.MoreOrEqual:
          return count >= m_reference;

        default:
          throw new NotSupportedException("The validator for logical operator value '" + m_operator.ToString() + "' is not supported.");
      }
    }
  }
}
