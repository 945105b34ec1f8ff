/*
 * Builds a tree of multi-edit nodes from descriptors for one view, then finds which of those nodes
 * match a given configuration object. BuildMultiEditTree walks the root descriptors and recurses
 * into child descriptors, keeping only nodes that have at least one object. The kept roots go into
 * a shared static list. GetMultiEditTreeNodes reads that list, so it reflects only the most recent
 * build and returns an empty array before any build.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services;

public static class ConfigurationTreeFactory
{
    /// <summary>
    /// Shared by both public methods and cleared at the start of every build, so lookups always see
    /// the roots of the last BuildMultiEditTree call.
    /// </summary>
    private static readonly List<MultiEditTreeNode> m_nodes = [];

    public static MultiEditTreeNode[] BuildMultiEditTree(IConfigurationRootNode root, ConfigurationView view)
    {
        m_nodes.Clear();
        foreach (MultiEditNodeDescriptor rootDescriptor in DescriptorProvider.GetMultiEditNodeRootDescriptors(view))
        {
            var multiEditTreeNode = new MultiEditTreeNode(rootDescriptor, view, root);
            if (multiEditTreeNode.GetObjects().Any())
            {
                // The subtree is built before the node is attached. A node with no objects is
                // discarded, and its child descriptors are never visited.
                BuildMultiEditTree(multiEditTreeNode, rootDescriptor.Children, root);
                m_nodes.Add(multiEditTreeNode);
            }
        }
        return m_nodes.ToArray();
    }

    public static MultiEditTreeNode[] GetMultiEditTreeNodes(IConfigurationNode obj)
    {
        List<MultiEditTreeNode> list = [];
        if (obj is null)
        {
            throw new ArgumentNullException(global::StringTable.Get(40316));
        }
        // Only the roots and their direct children are tested, so deeper nodes never appear in the
        // result. Matches are collected in root order, each root before its children.
        foreach (MultiEditTreeNode m_node in m_nodes)
        {
            FindConfigurationNode(obj, m_node, list);
            foreach (MultiEditTreeNode item in m_node.Children.Cast<MultiEditTreeNode>())
            {
                FindConfigurationNode(obj, item, list);
            }
        }
        return [.. list];
    }

    private static void BuildMultiEditTree(MultiEditTreeNode parentNode, IEnumerable<MultiEditNodeDescriptor> childDescriptors, IConfigurationRootNode root)
    {
        foreach (MultiEditNodeDescriptor childDescriptor in childDescriptors)
        {
            var multiEditTreeNode = new MultiEditTreeNode(childDescriptor, parentNode.View, root);
            // The same objects-present rule as at the root level applies here, so an empty branch
            // stops the recursion for everything below it.
            if (multiEditTreeNode.GetObjects().Any())
            {
                BuildMultiEditTree(multiEditTreeNode, childDescriptor.Children, root);
                parentNode.AddChildNode(multiEditTreeNode);
            }
        }
    }

    private static void FindConfigurationNode(IConfigurationNode obj, MultiEditTreeNode node, List<MultiEditTreeNode> foundNodes)
    {
        if (node.IsConfigurationObjectMatched(obj))
        {
            foundNodes.Add(node);
        }
    }
}
