using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Helpers
{
    /// <summary>
    /// This class allow reading the configuration in a hierarchical way.
    /// </summary>
    public static class HierachicalPathHelper
    {
        public const string SEPARATOR = "/";

        public const string SEPARATOR_WITH_SPACING = " / ";

        /// <summary>
        /// Get the hierarchical path of a node from another node.
        /// </summary>
        /// <param name="currentNode">The current node from which we are currently searching the target.</param>
        /// <param name="target">The targeted node.</param>
        /// <param name="includedTypes">The list of node type to be included in the hierarchical path.</param>
        /// <param name="configurationView">The configuration view used to browse through the node.</param>
        /// <returns>The hierarchical path or null.</returns>
        public static string? GetRelativePath(IConfigurationNode currentNode, IConfigurationNode target, IEnumerable<ConfigurationNodeType> includedTypes, ConfigurationView configurationView)
        {
            // Depth-first search; only the first branch holding the target gives the path, and the
            // target's own name is always included.
            if (currentNode.Equals(target))
            {
                return currentNode.Name;
            }

            foreach (var child in currentNode.GetChildren(configurationView))
            {
                var currentRelativePath = GetRelativePath(child, target, includedTypes, configurationView);
                if (currentRelativePath != null)
                {
                    // Ancestors whose type is not included are left out of the path, but their
                    // subtree is still searched; example: root A (excluded) over B over target C
                    // gives "B/C".
                    if (includedTypes.Any(t => currentNode.Type.Is(t)))
                    {
                        currentRelativePath = currentNode.Name + SEPARATOR + currentRelativePath;
                    }

                    return currentRelativePath;
                }
            }

            return null;
        }

        /// <summary>
        /// Find a list of nodes from a relative path, children from the provided node, and based on the allowed node types.
        /// </summary>
        /// <param name="from">The parent node from which we are going to search.</param>
        /// <param name="relativePath">The relative path of the node to search.</param>
        /// <param name="displayedNodeTypes">The collection of node types to filter the node.</param>
        /// <param name="configurationView">The configuration view used to browse through the node.</param>
        /// <returns>An enumerable of <see cref="IConfigurationNode"/>, empty enumerable if none found.</returns>
        public static IEnumerable<IConfigurationNode>? FindTargetNodesFromPath(IConfigurationNode from, string? relativePath, IEnumerable<ConfigurationNodeType> displayedNodeTypes, ConfigurationView configurationView)
        {
            if (relativePath == null)
            {
                return [];
            }

            // Names containing the separator cannot be matched; an empty path gives one empty
            // segment.
            var path = relativePath.Split([SEPARATOR], System.StringSplitOptions.None).ToList();
            var node = FindTargetNodeFromPath(from, path, displayedNodeTypes, configurationView);

            return node ?? [];
        }

        /// <summary>
        /// Find the first node available from a relative path, children from the provided node, and based on the allowed node types.
        /// </summary>
        /// <param name="from">The parent node from which we are going to search.</param>
        /// <param name="relativePath">The relative path of the node to search.</param>
        /// <param name="displayedNodeTypes">The collection of node types to filter the node.</param>
        /// <param name="configurationView">The configuration view used to browse through the node.</param>
        /// <returns>The first <see cref="IConfigurationNode"/> found, null otherwise.</returns>
        public static IConfigurationNode? FindFirstTargetNodeFromPath(IConfigurationNode from, string? relativePath, IEnumerable<ConfigurationNodeType> displayedNodeTypes, ConfigurationView configurationView)
        {
            if (relativePath == null)
            {
                return null;
            }

            var results = FindTargetNodesFromPath(from, relativePath, displayedNodeTypes, configurationView);

            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Nodes of a non-displayed type are transparent: their children are tried against the same
        /// segment. A displayed node must match the current segment by name, and only its active
        /// children are searched further. Returns null rather than an empty sequence when nothing
        /// matches.
        /// </summary>
        private static IEnumerable<IConfigurationNode>? FindTargetNodeFromPath(IConfigurationNode currentNode, IEnumerable<string> pathSegment, IEnumerable<ConfigurationNodeType> displayedNodeTypes, ConfigurationView configurationView)
        {
            if (displayedNodeTypes.Any(t => currentNode.Type.Is(t)))
            {
                // Name comparison is ordinal and case-sensitive.
                if (currentNode.Name.Equals(pathSegment.ElementAt(0)))
                {
                    // We find node that match the path in depth !
                    if (pathSegment.Count() == 1)
                    {
                        return [currentNode];
                    }

                    var newPathSegment = pathSegment.Skip(1);
                    List<IConfigurationNode> nodes = [];
                    foreach (var child in currentNode.GetChildren(configurationView).Where(c => c.IsActive))
                    {
                        var childNodes = FindTargetNodeFromPath(child, newPathSegment, displayedNodeTypes, configurationView);
                        if (childNodes != null && childNodes.Any())
                        {
                            nodes.AddRange(childNodes);
                        }
                    }

                    if (nodes.Any())
                    {
                        return nodes;
                    }

                    return null;
                }

                return null;
            }
            else
            {
                List<IConfigurationNode> nodes = [];
                foreach (var child in currentNode.GetChildren(configurationView))
                {
                    var childNodes = FindTargetNodeFromPath(child, pathSegment, displayedNodeTypes, configurationView);
                    if (childNodes != null && childNodes.Any())
                    {
                        nodes.AddRange(childNodes);
                    }
                }

                if (nodes.Any())
                {
                    return nodes;
                }

                return null;
            }
        }
    }


}
