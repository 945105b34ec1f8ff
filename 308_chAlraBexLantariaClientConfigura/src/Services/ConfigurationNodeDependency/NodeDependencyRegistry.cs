/*
 * Keeps a shared list of node dependency rules and reacts when a configuration node is created or
 * deleted. For each rule the node triggers, it walks every node under the root and looks up each
 * node's tree nodes, caching them per call. On creation, a new child is built and handed to each
 * tree node whose view satisfies the parent trigger. On deletion, every tree node of a node that
 * the rule reports as triggered by the deleted one is deleted.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.ConfigurationNodeDependency {
	public class NodeDependencyRegistry {
		public static NodeDependencyRegistry Instance { get; } = new NodeDependencyRegistry();

		private readonly List<INodeDependency> _dependencies = new List<INodeDependency>();

		/// <summary>
		/// Rules are appended without a duplicate check, so registering the same delegates twice
		/// makes them fire twice.
		/// </summary>
		public void RegisterDependency<T, TV, TW>(Func<T, ConfigurationView, bool> sourceNodeTrigger, Func<TV, ConfigurationView, bool> parentTrigger, Func<T, TV, TW> builderFunction, Func<T, TW, bool> isMatchFunction) where T : IConfigurationNode where TV : IConfigurationNode where TW : IConfigurationNode {
			_dependencies.Add(new NodeDependency<T, TV, TW>(sourceNodeTrigger, parentTrigger, builderFunction, isMatchFunction));
		}

		public void NotifyNodeCreated<T>(T sourceNode, ConfigurationView view) where T : IConfigurationNode {
			IEnumerable<IConfigurationNode>? allNodes = null;
			var hierarchicalTreeNodesCache = new Dictionary<IConfigurationNode, IHierarchicalTreeNode[]>();

			foreach (var dependency in _dependencies.Where(d => d.IsSourceNodeTrigger(sourceNode, view))) {
				if (allNodes == null) {
					// The node list is computed at most once per call, and only if at least one
					// rule is triggered.
					allNodes = sourceNode.Root.FindAllChildren(true, true);
				}

				foreach (var possibleParent in allNodes) {
					if (!hierarchicalTreeNodesCache.ContainsKey(possibleParent)) {
						hierarchicalTreeNodesCache.Add(possibleParent, ConfiguratorTreeFactory.GetHierarchicalNodes(possibleParent));
					}

					foreach (var hierarchicalTreeNode in hierarchicalTreeNodesCache[possibleParent]) {
						if (dependency.IsDestinationParentTrigger(possibleParent, hierarchicalTreeNode.View)) {
							// The builder runs once per matching tree node, so a parent shown in
							// two qualifying views gets two separately built children.
							var child = dependency.BuildNode(sourceNode, possibleParent);
							hierarchicalTreeNode.HandleNewChild(child);
						}
					}
				}
			}
		}

		public void NotifyNodeDeleted(IConfigurationNode deletedNode, ConfigurationView view) {
			IEnumerable<IConfigurationNode>? allNodes = null;
			var hierarchicalTreeNodesCache = new Dictionary<IConfigurationNode, IHierarchicalTreeNode[]>();

			foreach (var dependency in _dependencies.Where(d => d.IsSourceNodeTrigger(deletedNode, view))) {
				if (allNodes == null) {
					allNodes = deletedNode.Root.FindAllChildren(true, true);
				}

				foreach (var possibleParent in allNodes) {
					if (dependency.HasTriggered(deletedNode, possibleParent)) {
						if (!hierarchicalTreeNodesCache.ContainsKey(possibleParent)) {
							hierarchicalTreeNodesCache.Add(possibleParent, ConfiguratorTreeFactory.GetHierarchicalNodes(possibleParent));
						}

						foreach (var hierarchicalTreeNode in hierarchicalTreeNodesCache[possibleParent]) {
							hierarchicalTreeNode.Delete();
						}
					}
				}
			}
		}
	}
}
