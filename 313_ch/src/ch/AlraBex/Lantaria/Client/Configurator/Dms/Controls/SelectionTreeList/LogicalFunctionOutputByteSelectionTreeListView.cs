/*
 * Builds a selection tree of logical function output bytes that follows the hardware configuration
 * hierarchy above each byte's module. BuildHierarchyStack fills each item's stack with its
 * ancestors, so the outermost ancestor sits on top. BuildTree then groups the stacks by the Id of
 * their top node, pops that level into one shared parent node per group, and ends each path in a
 * leaf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
  public class LogicalFunctionOutputByteSelectionTreeListView<T> : BaseConfigurationSelectionTreeListView<T> where T : LogicalFunctionOutputByte
  {
    #region Constructors

    public LogicalFunctionOutputByteSelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers) : base (ConfigurationView.Hardware, itemWrappers)
    {
    }

    #endregion

    #region BaseConfigurationSelectionTreeListView

    /// <summary>
    /// A null node marks the first step, where the wrapper's item supplies the module, so the
    /// wrapper must be set then. Each node is pushed before its parent.
    /// </summary>
    protected override bool BuildHierarchyStack(IConfigurationNode configurationNode, Hierarchy hierarchy, SelectionTreeListItemWrapper<T> wrapper)
    {
      IConfigurationNode parent;
      if (configurationNode != null)
      {
        hierarchy.Stack.Push(configurationNode);
        parent = configurationNode.GetParent(ConfigurationView);
      }
      else
      {
        parent = wrapper.Item.Module;
      }
      if (parent != null)
      {
        BuildHierarchyStack(parent, hierarchy, null);
      }

      return true;
    }

    protected override void BuildTree(IEnumerable<Hierarchy> hierarchies, ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
    {
      var groupings = hierarchies.Where(h => h.Stack.Count > 0).GroupBy(h => h.Stack.Peek() == null ? null : (Guid?)h.Stack.Peek().Id);
      foreach (var grouping in groupings)
      {
        var configurationNode = grouping.First().Stack.Peek();
        grouping.ForEach(h => h.Stack.Pop());
        var newParentNode = new ConfigurationSelectionTreeListParentNode(configurationNode, parentNode);
        if (parentNode == null)
        {
          rootNodes.Add(newParentNode);
        }

        // Example: two bytes in module M under rack R first share group R, then group M, and end
        // as two leaves under M.
        BuildTree(grouping, newParentNode, rootNodes);
      }

      foreach (var hierarchy in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
      {
        var leafNode = new LogicalFunctionOutputByteSelectionTreeListLeafNode<T>(hierarchy.Wrapper, parentNode);
        if (parentNode == null)
        {
          rootNodes.Add(leafNode);
        }

        // Done stops an outer call from adding a leaf a second time after a deeper call has
        // already emptied its stack.
        hierarchy.Done = true;
      }
    }

    #endregion
  }
}
