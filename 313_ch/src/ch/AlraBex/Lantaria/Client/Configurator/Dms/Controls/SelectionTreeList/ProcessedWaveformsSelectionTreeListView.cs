/*
 * Builds a selection tree of processed waveforms that follows the hardware configuration hierarchy
 * above each waveform's processing block. BuildHierarchyStack stacks each item's ancestors with
 * the outermost on top. BuildTree groups the stacks by the Id of their top node, pops that level
 * into one parent node per group, recurses into the group, and finishes each emptied stack as a
 * leaf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
  public class ProcessedWaveformsSelectionTreeListView<T> : BaseConfigurationSelectionTreeListView<T> where T : IDmsXtranProcessedWaveform
  {
    #region Constructors

    public ProcessedWaveformsSelectionTreeListView(IEnumerable<SelectionTreeListItemWrapper<T>> itemWrappers) : base (ConfigurationView.Hardware, itemWrappers)
    {
    }

    #endregion

    #region BaseConfigurationSelectionTreeListView

    /// <summary>
    /// The null-node call is the first step and takes the processing block from the wrapper's item.
    /// Later calls climb through GetParent until it returns null.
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
        parent = wrapper.Item.ProcessingBlock;
      }
      if (parent != null)
      {
        BuildHierarchyStack(parent, hierarchy, null);
      }

      return true;
    }

    protected override void BuildTree(IEnumerable<Hierarchy> hierarchies, ConfigurationSelectionTreeListParentNode parentNode, List<SelectionTreeListNode> rootNodes)
    {
      // Grouping by Id makes items under the same ancestor share one parent node. A null top node
      // goes under a null key.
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

        BuildTree(grouping, newParentNode, rootNodes);
      }

      // Done skips items a deeper call already made into leaves; once that call returns, their
      // stacks also read empty here.
      foreach (var hierarchy in hierarchies.Where(h => h.Stack.Count <= 0 && !h.Done))
      {
        var leafNode = new ProcessedWaveformsSelectionTreeListLeafNode<T>(hierarchy.Wrapper, parentNode);
        if (parentNode == null)
        {
          rootNodes.Add(leafNode);
        }

        hierarchy.Done = true;
      }
    }

    #endregion
  }
}
