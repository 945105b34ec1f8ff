/*
 * Extension methods for IConfigurationNode trees: a compress-and-decompress round trip through
 * ConfigurationPersistanceManager, recursive searches down children and up parents (some limited
 * to one ConfigurationView), path strings built from node names, lookups by such strings, matching
 * a source node into a destination tree, and cloning or copying that resolves ids. Matching
 * combines two searches: GetMatchingConfigurationNodes builds the source's path with
 * GetStringHierarchy and looks it up with GetConfigurationNodesByHierarchyString, then adds id
 * hits from FindAllFromView. GetStringHierarchy rests on GetObjectHierarchy, which rests on
 * GetObjectHierarchyPaths and the private GetParent with its fallback views. No state is shared
 * between calls: every HashSet or List used to collect results is either created inside the call
 * or supplied by the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Compression;
using ch.AlraBex.Lantaria.ObjectDefinition.Commands;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Extensions
{

    /// <summary>
    /// Helper class providing configuration node extension methods.
    /// </summary>
    public static partial class ConfigurationNodeExtension
    {
        /// <summary>
        /// Default separator for path strings. It is three characters long, so a node name that
        /// itself contains " / " can only be told apart from a level break when escaping is used:
        /// GetStringHierarchy doubles the separator inside names, and
        /// GetConfigurationNodesByHierarchyString with isEscaped turns the doubled form back into
        /// one.
        /// </summary>
        public const string HIERARCHY_SEPARATOR = " / ";

        /// <summary>
        /// Zips the binary.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="node"></param>
        /// <returns></returns>
        public static byte[] ToZippedBinary<T>(this T node) where T : IDefinedObject
        {
            // A null node gives null rather than an exception; FromZippedBinary likewise gives
            // default(T) for null or empty input.
            if (node == null)
            {
                return null;
            }

            using (var stream = new System.IO.MemoryStream())
            {
                ConfigurationPersistanceManager.Instance.Save(stream, node, true);
                stream.Flush();
                stream.Position = 0;
                // MemoryStream.ToArray copies everything written so far, whatever the Position is,
                // so the full saved content is passed to CompressionUtil.Zip.
                return CompressionUtil.Zip(stream.ToArray());
            }
        }

        /// <summary>
        /// Reverses ToZippedBinary: unzips the bytes into a memory stream and loads a T from it
        /// with ConfigurationPersistanceManager.
        /// </summary>
        public static T FromZippedBinary<T>(this byte[] rawData) where T : IDefinedObject
        {
            if (rawData == null || rawData.Length == 0)
            {
                // For a reference type T this is null, the same result ToZippedBinary gives for a
                // null node.
                return default(T);
            }

            using (Stream dstStream = new System.IO.MemoryStream(CompressionUtil.UnzipBytes(rawData)))
            {
                // Load reports an extra flag through an out parameter; this method discards it.
                bool dummy;
                return ConfigurationPersistanceManager.Instance.Load<T>(dstStream, out dummy, true, true);
            }
        }

        /// <summary>
        /// Determines whether [any child] [the specified excluded objects].
        /// </summary>
        /// <param name="me">The me.</param>
        /// <param name="filter"></param>
        /// <param name="isRecursive">if set to <c>true</c> [is recursive].</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <returns></returns>
        public static bool AnyChild(this IConfigurationNode me, Func<IConfigurationNode, bool> filter, bool isRecursive, bool considerCallingNode)
        {
            // The calling node is tested only when considerCallingNode is true. With both flags
            // false the result is always false, and with isRecursive false only the caller itself
            // can match.
            if (considerCallingNode && filter(me))
            {
                return true;
            }
            if (isRecursive)
            {
                foreach (var childNode in me.GetChildren())
                {
                    // Recursion passes considerCallingNode as true, so each descendant is tested
                    // once as the caller of its own call. The search is depth first and stops at
                    // the first match.
                    if (childNode.AnyChild(filter, true, true))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds all.
        /// </summary>
        /// <param name="me">The me.</param>
        /// <param name="filter"></param>
        /// <param name="isRecursive">if set to <c>true</c> [is recursive].</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <returns></returns>
        public static IEnumerable<IConfigurationNode> FindAll
            (this IConfigurationNode me, Func<IConfigurationNode, bool> filter, bool isRecursive, bool considerCallingNode)
        {
            // A HashSet merges nodes that come back more than once by equality. Because the set is
            // returned as is, callers get no guaranteed order.
            var configurationNodes = new HashSet<IConfigurationNode>();

            if (considerCallingNode && filter(me))
            {
                configurationNodes.Add(me);
            }

            if (isRecursive)
            {
                foreach (var childrenFoundNode in me.GetChildren())
                {
                    // Each child's whole subtree result, the child included, is merged into this
                    // call's set.
                    childrenFoundNode.FindAll(filter, true, true).ForEach(cn => configurationNodes.Add(cn));
                }
            }

            return configurationNodes;
        }

        /// <summary>
        /// Finds all children.
        /// </summary>
        /// <param name="me">The me.</param>
        /// <param name="isRecursive">if set to <c>true</c> [is recursive].</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <returns></returns>
        public static IEnumerable<IConfigurationNode> FindAllChildren(this IConfigurationNode me, bool isRecursive, bool considerCallingNode)
        {
            // Same walk as FindAll but with no filter. With isRecursive false the result holds at
            // most the calling node, never its direct children.
            var configurationNodes = new HashSet<IConfigurationNode>();

            if (considerCallingNode)
            {
                configurationNodes.Add(me);
            }

            if (isRecursive)
            {
                foreach (var childrenFoundNode in me.GetChildren())
                {
                    childrenFoundNode.FindAllChildren(true, true).ForEach(cn => configurationNodes.Add(cn));
                }
            }

            return configurationNodes;
        }

        /// <summary>
        /// Finds all children of type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configurationNode">The configuration node.</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <returns></returns>
        public static IEnumerable<T> FindAllChildrenOfType<T>(this IConfigurationNode configurationNode, bool considerCallingNode = false)
            where T : IConfigurationNode
        {
            // Always recursive; the private overload fills this set, so duplicates collapse and
            // the order is not defined.
            var configurationNodes = new HashSet<T>();

            FindAllChildrenOfType(configurationNode, configurationNodes, considerCallingNode);

            return configurationNodes;
        }

        /// <summary>
        /// Finds all parents.
        /// </summary>
        /// <param name="me">The me.</param>
        /// <param name="filter"></param>
        /// <param name="isRecursive">if set to <c>true</c> [is recursive].</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <returns></returns>
        public static List<IConfigurationNode> FindAllParents
            (this IConfigurationNode me, Func<IConfigurationNode, bool> filter, bool isRecursive, bool considerCallingNode)
        {
            // A List plus a Contains check keeps results in first-seen order without duplicates. A
            // node can have several parents, so paths that meet again above (A with parents B and
            // C under one R) add R only once. Contains is linear, so cost grows with the square of
            // the result size.
            List<IConfigurationNode> configurationNodes = new List<IConfigurationNode>();

            if (considerCallingNode && filter(me))
            {
                configurationNodes.Add(me);
            }

            if (isRecursive)
            {
                // Uses GetParents, which may return several parents, unlike the view-based walks
                // that follow one parent each.
                foreach (var foundParent in me.GetParents())
                {
                    foreach (var item in foundParent.FindAllParents(filter, true, true))
                    {
                        if (!configurationNodes.Contains(item))
                        {
                            configurationNodes.Add(item);
                        }
                    }
                }
            }

            return configurationNodes;
        }

        /// <summary>
        /// Finds the closest parent of type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configurationNode">The configuration node.</param>
        /// <param name="configurationView"></param>
        /// <returns></returns>
        public static T FindClosestParentOfType<T>(this IConfigurationNode configurationNode, ConfigurationView configurationView)
            where T : class, IConfigurationNode
        {
            do
            {
                // The do-while tests the starting node before any parent, so a node that already
                // is a T is returned as itself.
                T c = configurationNode as T;
                if (c != null)
                {
                    return c;
                }

                // Follows the single parent in the given view; the walk ends with null once a node
                // has no parent there.
                configurationNode = configurationNode.GetParent(configurationView);
            }
            while (configurationNode != null);

            return null;
        }

        /// <summary>
        /// Finds the closest parent matching configuration node types.
        /// </summary>
        /// <param name="configurationNode">The configuration node.</param>
        /// <param name="configurationNodeTypes">The configuration node types.</param>
        public static IConfigurationNode FindClosestParentMatchingConfigurationNodeTypes(this IConfigurationNode configurationNode, IEnumerable<ConfigurationNodeType> configurationNodeTypes)
        {
            // A null start returns null. Otherwise the walk follows the Parent property, not a
            // view, and returns the first node, the start included, whose Type Is any of the given
            // types. An empty type list walks to the top and returns null.
            while (configurationNode != null)
            {
                if (configurationNodeTypes.Any(dnt => configurationNode.Type.Is(dnt)))
                {
                    return configurationNode;
                }

                configurationNode = configurationNode.Parent;
            }

            return null;
        }

        /// <summary>
        /// Finds the closest parent owner of type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configurationNode">The configuration node.</param>
        /// <returns></returns>
        public static T FindClosestParentOwnerOfType<T>(this IConfigurationNode configurationNode)
            where T : class
        {
            // T is only required to be a class, so T may be a type that does not implement
            // IConfigurationNode, such as an owner interface; the walk uses Parent like the method
            // above.
            do
            {
                T c = configurationNode as T;
                if (c != null)
                {
                    return c;
                }

                configurationNode = configurationNode.Parent;
            }
            while (configurationNode != null);

            return null;
        }

        /// <summary>
        /// Finds all with a matching view.
        /// </summary>
        /// <param name="configurationNode">The configuration node.</param>
        /// <param name="filter"></param>
        /// <param name="isRecursive">if set to <c>true</c> [is recursive].</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public static List<IConfigurationNode> FindAllFromView(this IConfigurationNode configurationNode, Func<IConfigurationNode, bool> filter, bool isRecursive,
                                                     bool considerCallingNode, ConfigurationView view)
        {
            // A plain List with no duplicate check. The order is depth-first pre-order: the caller
            // (if it matches), then each child's subtree in GetChildren(view) order.
            List<IConfigurationNode> configurationNodes = new List<IConfigurationNode>();

            if (considerCallingNode && filter(configurationNode))
            {
                configurationNodes.Add(configurationNode);
            }

            if (isRecursive)
            {
                foreach (var childrenFoundNode in configurationNode.GetChildren(view))
                {
                    configurationNodes.AddRange(childrenFoundNode.FindAllFromView(filter, true, true, view));
                }
            }

            return configurationNodes;
        }

        /// <summary>
        /// Finds all parents.
        /// </summary>
        /// <param name="me">The me.</param>
        /// <param name="filter"></param>
        /// <param name="isRecursive">if set to <c>true</c> [is recursive].</param>
        /// <param name="considerCallingNode">if set to <c>true</c> [consider calling node].</param>
        /// <param name="view">The view</param>
        /// <returns></returns>
        public static List<IConfigurationNode> FindAllParentsFromView
            (this IConfigurationNode me, Func<IConfigurationNode, bool> filter, bool isRecursive, bool considerCallingNode, ConfigurationView view)
        {
            // At most one parent exists per view, so this is a straight climb. Results run from
            // nearest to farthest: for A under B under R with a filter that accepts all,
            // considerCallingNode true gives [A, B, R].
            List<IConfigurationNode> configurationNodes = new List<IConfigurationNode>();

            if (considerCallingNode && filter(me))
            {
                configurationNodes.Add(me);
            }

            IConfigurationNode foundParent = me.GetParent(view);
            if (foundParent != null)
            {
                // The parent is filtered here, before recursing, even when isRecursive is false;
                // so a non-recursive call returns at most the caller and its immediate parent.
                if (filter(foundParent))
                {
                    configurationNodes.Add(foundParent);
                }

                if (isRecursive)
                {
                    // considerCallingNode is false in the recursive call because this parent was
                    // already tested above; passing true would add it twice.
                    configurationNodes.AddRange(foundParent.FindAllParentsFromView(filter, true, false, view));
                }
            }

            return configurationNodes;
        }

        /// <summary>
        /// Finds the first recursively.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="me">The configuration node to lookup</param>
        /// <param name="filter">The predicate used as filter condition</param>
        /// <returns>The matching configuration node <c>null</c> if not found</returns>
        public static T FindFirst<T>(this IConfigurationNode me, Func<T, bool> filter) where T : class, IConfigurationNode
        {
            // Depth-first pre-order search over GetChildren without a view. The first node of type
            // T in child order that passes the filter wins, and the caller itself is checked
            // first.
            T selfMatches = me as T;
            if (selfMatches != null && filter(selfMatches))
            {
                return selfMatches;
            }
            foreach (var childrenFoundNode in me.GetChildren())
            {
                T childrenMatches = childrenFoundNode as T;
                if (childrenMatches != null && filter(childrenMatches))
                {
                    return childrenMatches;
                }
                else
                {
                    // A child that did not match is searched again through its own subtree. That
                    // call tests the child once more at its start before going down into its
                    // children.
                    T childrensChildrenMatches = childrenFoundNode.FindFirst(filter);
                    if (childrensChildrenMatches != null)
                    {
                        return childrensChildrenMatches;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the first event entity.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="me">The eventEntity to lookup</param>
        /// <param name="filter">The predicate used as filter condition</param>
        /// <returns>The matching eventEntity <c>null</c> if not found</returns>
        public static T FindFirstEventEntity<T>(this IConfigurationNode me, Func<T, bool> filter) where T : class, Items.Events.ILantariaEventEntity
        {
            // The node's own event entities are checked before any child, and each child's subtree
            // is searched in full before the next child, so this too is a depth-first pre-order
            // search.
            var r = me.EventEntities.OfType<T>().FirstOrDefault(filter);

            if (r != null)
            {
                return r;
            }

            foreach (var childrenFoundNode in me.GetChildren())
            {
                r = childrenFoundNode.FindFirstEventEntity(filter);

                if (r != null)
                {
                    return r;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the matching configuration nodes.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="destinationConfigurationNode">The destination configuration node.</param>
        /// <param name="sourceConfigurationNode">The source configuration node.</param>
        /// <param name="configurationView"></param> 
        /// <param name="checkType"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetMatchingConfigurationNodes<T>(this IConfigurationNode destinationConfigurationNode, T sourceConfigurationNode, ConfigurationView configurationView, bool checkType = true) where T : class, IConfigurationNode
        {
            // This resolves to the overload taking the separator second: excludeRoot true,
            // excludeNode false, top-to-bottom order, no escaping. The path starts below any
            // IConfigurationRootNode and ends with the source node itself.
            var hierarchy = sourceConfigurationNode.GetStringHierarchy(configurationView, HIERARCHY_SEPARATOR, true, false, false, false);

            // Two kinds of hit are merged: any node in the destination subtree of this view, the
            // destination included, whose Id equals the source's, and any node at the same name
            // path, matched from the destination's children down because takeIntoAccountRootNode
            // is false. Id hits come first in the sequence. Distinct drops a node found both ways.
            var result = destinationConfigurationNode.FindAllFromView(n => n.Id.Equals(sourceConfigurationNode.Id), true, true, configurationView)
                .Concat(destinationConfigurationNode.GetConfigurationNodesByHierarchyString(configurationView, hierarchy, HIERARCHY_SEPARATOR, false))
                .OfType<T>()
                .Distinct();
            if (checkType)
            {
                // Compares exact runtime types, so subclasses of the source's type are dropped
                // even though OfType<T> kept them. ToArray fixes the result so that later Count,
                // Any and First calls do not run the searches again.
                return result.Where(n => n.GetType() == sourceConfigurationNode.GetType()).ToArray();
            }
            else
            {
                return result.ToArray();
            }
        }

        /// <summary>
        /// Gets the matching configuration node.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="destinationConfigurationNode">The destination configuration node.</param>
        /// <param name="configurationNodeId">Id of the configuration node to lookup for.</param>
        /// <param name="sourceConfigurationNode">The source configuration node.</param>
        /// <param name="matchingInfo">The matching information which type was applied to get an unique match.</param>
        /// <returns>The matching configuration node; <c>null</c>if no match found.</returns>
        public static T GetMatchingConfigurationNode<T>(this IConfigurationNode destinationConfigurationNode, Guid configurationNodeId, IConfigurationNode sourceConfigurationNode, out ConfigurationNodeMatchingInfo matchingInfo)
            where T : class, IConfigurationNode
        {
            // Both getters search the source subtree by id, one in the Hardware view and one in
            // the Machinery view, and take the first node of type T; the overload below decides
            // which hit wins.
            return destinationConfigurationNode.GetMatchingConfigurationNode<T>(
                configurationNodeId,
                id => sourceConfigurationNode.FindAllFromView(node => node.Id.Equals(id), true, true, ConfigurationView.Hardware).OfType<T>().FirstOrDefault(),
                id => sourceConfigurationNode.FindAllFromView(node => node.Id.Equals(id), true, true, ConfigurationView.Machinery).OfType<T>().FirstOrDefault(),
                out matchingInfo);
        }

        /// <summary>
        /// Gets the matching configuration node.
        /// </summary>
        /// <typeparam name="T">Type of the configurationNode to lookup.</typeparam>
        /// <param name="destinationConfigurationNode">The destination configuration node in which to lookup in.</param>
        /// <param name="id">Id of the configuration node to lookup for.</param>
        /// <param name="hardwareViewGetter">The node from hardware view getter, can be null</param>
        /// <param name="machineryViewGetter">The machinery node from view getter, can be null.</param>
        /// <param name="matchingInfo">The matching information which type was applied to get an unique match.</param>
        /// <returns>The matching configuration node; <c>null</c>if no match found.</returns>
        public static T GetMatchingConfigurationNode<T>(this IConfigurationNode destinationConfigurationNode, Guid id, Func<Guid, T> hardwareViewGetter, Func<Guid, T> machineryViewGetter, out ConfigurationNodeMatchingInfo matchingInfo)
            where T : class, IConfigurationNode
        {
            // The Machinery view is tried first. The Hardware view is consulted when Machinery
            // gives zero candidates or more than one. matchingInfo is assigned on every branch and
            // records which rule decided.
            T matchingConfigurationNode = null;
            // machineryViewGetter is called on every path; hardwareViewGetter only when the
            // Machinery view does not give exactly one candidate.
            T sourceConfigurationNode = machineryViewGetter(id);
            var foundInstrumentationChannelMachineryView = sourceConfigurationNode != null ? destinationConfigurationNode.GetMatchingConfigurationNodes(sourceConfigurationNode, ConfigurationView.Machinery) : Array.Empty<T>();
            if (!foundInstrumentationChannelMachineryView.Any())
            {
                IEnumerable<T> foundInstrumentationChannelHardwareView = Array.Empty<T>();
                // From here on, sourceConfigurationNode is the hardware-view source, so
                // matchingInfo reports that node, or null when the getter found nothing.
                sourceConfigurationNode = hardwareViewGetter(id);
                if (sourceConfigurationNode != null)
                {
                    foundInstrumentationChannelHardwareView = destinationConfigurationNode.GetMatchingConfigurationNodes(sourceConfigurationNode, ConfigurationView.Hardware);
                }
                // Count and Single run over the array that GetMatchingConfigurationNodes already
                // built, so they do not search again.
                if (foundInstrumentationChannelHardwareView.Count() == 1)
                {
                    matchingConfigurationNode = foundInstrumentationChannelHardwareView.Single();
                    matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode,
                                                                     ConfigurationNodeMatchingType.SingleInHardwareViewNoneInMachineryView);
                }
                else if (foundInstrumentationChannelHardwareView.Any())
                {
                    // With several hardware candidates, one that keeps the requested id is
                    // preferred. Otherwise the first one is used, which after the id hits is the
                    // first path match in destination order.
                    matchingConfigurationNode = foundInstrumentationChannelHardwareView.FirstOrDefault(n => n.Id.Equals(id));

                    if (matchingConfigurationNode != null)
                    {
                        matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode, ConfigurationNodeMatchingType.SingleInHardwareViewWithId);
                    }
                    else
                    {
                        matchingConfigurationNode = foundInstrumentationChannelHardwareView.First();
                        matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode,
                                                                         ConfigurationNodeMatchingType.MultipleInHardwareView);
                    }
                }
                else
                {
                    // No candidate in either view: the result is null and the type is None. The
                    // source recorded is the hardware-view one, which may be null.
                    matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, null, ConfigurationNodeMatchingType.None);
                }
            }
            else if (foundInstrumentationChannelMachineryView.Count() == 1)
            {
                matchingConfigurationNode = foundInstrumentationChannelMachineryView.Single();
                matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode, ConfigurationNodeMatchingType.SingleInMachineryView);
            }
            else
            {
                // Several machinery candidates: a single hardware-view hit breaks the tie. For
                // example, machinery [P1, P2] and hardware [H] return H as
                // SingleInHardwareViewMultipleInMachineryView.
                IEnumerable<T> foundInstrumentationChannelHardwareView = Array.Empty<T>();
                sourceConfigurationNode = hardwareViewGetter(id);
                if (sourceConfigurationNode != null)
                {
                    foundInstrumentationChannelHardwareView = destinationConfigurationNode.GetMatchingConfigurationNodes(sourceConfigurationNode, ConfigurationView.Hardware);
                }
                if (foundInstrumentationChannelHardwareView.Count() == 1)
                {
                    matchingConfigurationNode = foundInstrumentationChannelHardwareView.Single();
                    matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode,
                                                                     ConfigurationNodeMatchingType.SingleInHardwareViewMultipleInMachineryView);
                }
                else
                {
                    // Without a single hardware hit, the machinery candidate that keeps the
                    // requested id wins, else the first machinery candidate. The recorded source
                    // is still the hardware-view one set just above.
                    matchingConfigurationNode = foundInstrumentationChannelMachineryView.FirstOrDefault(n => n.Id.Equals(id));

                    if (matchingConfigurationNode != null)
                    {
                        matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode, ConfigurationNodeMatchingType.SingleInMachineryViewWithSameId);
                    }
                    else
                    {
                        matchingConfigurationNode = foundInstrumentationChannelMachineryView.First();
                        matchingInfo = new ConfigurationNodeMatchingInfo(id, sourceConfigurationNode, matchingConfigurationNode,
                                                                         ConfigurationNodeMatchingType.MultipleInMachineryView);
                    }
                }
            }

            return matchingConfigurationNode;
        }

        /// <summary>
        /// Clones with points, ie all related points will be cloned too, which may result in change of Ids.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sourceConfigurationNode">The source configuration node.</param>
        /// <returns>
        /// The cloned configuration node.
        /// </returns>
        public static T CloneWithPoints<T>(this T sourceConfigurationNode) where T : IConfigurationNode
        {
            if (sourceConfigurationNode == null)
            {
                throw new ArgumentNullException(nameof(sourceConfigurationNode));
            }

            // The clone is made first; links from machinery nodes to their points are then rebuilt
            // inside the clone by matching Ids.
            T clonedConfigurationNode = (T)sourceConfigurationNode.Clone();

            // considerCallingNode is false, so the source node's own points, if it is a
            // MachineryConfigurationNode, are not taken into this loop; only descendants that have
            // at least one point are.
            foreach (var node in sourceConfigurationNode.FindAll(n => n is MachineryConfigurationNode, true, false).OfType<MachineryConfigurationNode>().Where(n => n.Points.Any()))
            {
                // Both the node and each point are found in the clone by Id. A node or point whose
                // clone does not keep the source Id, or does not lie inside the cloned subtree, is
                // skipped without error.
                var destinationNode = clonedConfigurationNode.FindFirst<MachineryConfigurationNode>(n => n.Id.Equals(node.Id));
                if (destinationNode != null)
                {
                    foreach (var point in node.Points)
                    {
                        var destinationPoint = clonedConfigurationNode.FindFirst<IPoint>(n => n.Id.Equals(point.Id));
                        if (destinationPoint != null)
                        {
                            destinationNode.Points.Add(destinationPoint);
                        }
                    }
                }
            }

            return clonedConfigurationNode;
        }

        public static IEnumerable<IConfigurationNode> GetConfigurationNodesByHierarchyString(this IConfigurationNode rootNode,
                                                                                            ConfigurationView view, string hierarchyString, string separator, bool takeIntoAccountRootNode, bool useInactiveConfigurationNodes = false, bool isEscaped = false)
        {
            // Splits the path into names and walks down one level per name. It returns every node
            // at the final level whose name matched, which can be several when siblings share a
            // name, or an empty sequence as soon as a level has no match.
            var hierarchyStringToUse = hierarchyString;

            if (isEscaped)
            {
                // Escaped form: a doubled separator stands for a separator inside a name. It is
                // swapped for a NUL placeholder so Split does not break there. For example, "A /
                // / B / C" becomes "A\0B / C", which splits into "A / B" and "C".
                hierarchyStringToUse = hierarchyStringToUse.Replace(separator + separator, "\0");
            }

            var configurationNodeNames = hierarchyStringToUse.Split(new[] { separator }, StringSplitOptions.None);
            IEnumerable<IConfigurationNode> configurationNodes = Array.Empty<IConfigurationNode>();
            // With takeIntoAccountRootNode false the first name is matched against the root's
            // children in this view; with true it must match the root's own name.
            IEnumerable<IConfigurationNode> configurationNodesAtThisLevel = !takeIntoAccountRootNode ? rootNode.GetChildren(view).Where(n => useInactiveConfigurationNodes || n.IsActive) : new List<IConfigurationNode> { rootNode };

            foreach (var configurationNodeName in configurationNodeNames)
            {
                // The placeholder is turned back into the separator for each name before
                // comparing, so the name "A / B" in the example above is matched literally.
                var tmpPathElement = isEscaped ? configurationNodeName.Replace("\0", separator) : configurationNodeName;
                // The IsActive check also applies to the root when it is the starting level, so an
                // inactive root yields nothing unless useInactiveConfigurationNodes is true.
                var nodesToSearch = configurationNodesAtThisLevel.Where(n => n.GetName(view) == tmpPathElement && (useInactiveConfigurationNodes || n.IsActive));

                if (!nodesToSearch.Any())
                {
                    // No match found
                    return Array.Empty<IConfigurationNode>();
                }

                // The next level is a deferred query over the children of every node matched at
                // this level. configurationNodes keeps a fixed copy, so after the last name it
                // holds the final matches. For example, "Line1 / Pump", where Line1 has two active
                // children named Pump, returns both.
                configurationNodesAtThisLevel = nodesToSearch.SelectMany(n => n.GetChildren(view)).Where(n => useInactiveConfigurationNodes || n.IsActive);
                configurationNodes = nodesToSearch.ToArray();
            }

            return configurationNodes;
        }

        public static string GetStringHierarchy
            (this IConfigurationNode node,
             ConfigurationView view,
             bool excludeRoot,
             bool excludeNode,
             bool bottomToTop,
             out IEnumerable<IConfigurationNode> configurationNodes,
             bool escapeSeparatorChar = false,
             IConfigurationNode maxParent = null,
             Func<IConfigurationNode, bool> filter = null)
        {
            // Uses the default separator, passing the filter and maxParent through, and returns
            // the nodes whose names were joined.
            return GetStringHierarchy(node, view, HIERARCHY_SEPARATOR, excludeRoot, excludeNode, bottomToTop, filter, escapeSeparatorChar, out configurationNodes, maxParent);
        }

        public static string GetStringHierarchy
            (this IConfigurationNode node,
             ConfigurationView view,
             bool excludeRoot,
             bool excludeNode,
             bool bottomToTop,
             string separator,
             bool escapeSeparatorChar = false)
        {
            // Overload with the separator after the flags; no filter, no maxParent, and the node
            // list is discarded.
            return GetStringHierarchy(node, view, separator, excludeRoot, excludeNode, bottomToTop, null, escapeSeparatorChar, out _);
        }

        public static string GetStringHierarchy(this IConfigurationNode node, ConfigurationView view, string separator, bool excludeRoot, bool excludeNode, bool bottomToTop, Func<IConfigurationNode, bool> filter, bool escapeSeparatorChar, out IEnumerable<IConfigurationNode> configurationNodes, IConfigurationNode maxParent = null, params ConfigurationView[] optionalViews)
        {
            // Only the first of the possible paths is used. With a maxParent, that is the path
            // that stops at maxParent, not the one that goes on to its parent.
            var possiblePaths = node.GetObjectHierarchy(view, excludeRoot, excludeNode, bottomToTop, maxParent, optionalViews);

            var listOfConfigurationSeen = new List<IConfigurationNode>();

            List<IConfigurationNode> hierarchy = possiblePaths.FirstOrDefault();
            if (hierarchy == null)
            {
                throw new NotSupportedException("Unable to find a valid path for: " + node.Name);
            }

            var combinedPathElements = new List<string>();
            // Here the filter excludes: a node for which it returns true is left out of the
            // string, the reverse of the filters in the search methods above.
            foreach (var hierarchyNode in hierarchy.Where(n => filter == null || !filter(n)))
            {

                var name = hierarchyNode.GetName(view);
                if (escapeSeparatorChar)
                {
                    // Doubling the separator inside a name is the form
                    // GetConfigurationNodesByHierarchyString reads back when isEscaped is true.
                    name = name.Replace(separator, separator + separator);
                }
                combinedPathElements.Add(name);

                listOfConfigurationSeen.Add(hierarchyNode);
            }

            // The out list holds the nodes whose names were joined, in the same order as the
            // string. For C under B under a root R, with excludeRoot true and top-to-bottom order,
            // the string is "B / C" and the list is [B, C].
            configurationNodes = listOfConfigurationSeen;
            return string.Join(separator, combinedPathElements.ToArray());
        }

        public static string GetStringHierarchy
            (this IConfigurationNode node,
             ConfigurationView view,
             string separator,
             bool excludeRoot,
             bool excludeNode,
             bool bottomToTop,
             bool escapeSeparatorChar = false)
        {
            // Same as the overload above, with the separator given second.
            return GetStringHierarchy(node, view, separator, excludeRoot, excludeNode, bottomToTop, null, escapeSeparatorChar, out _);
        }

        public static IEnumerable<List<IConfigurationNode>> GetObjectHierarchy
            (this IConfigurationNode node, ConfigurationView view, bool excludeRoot = false, bool excludeNode = false, bool bottomToTop = false, IConfigurationNode maxParent = null, params ConfigurationView[] optionalViews)
        {
            // Paths come back bottom-up, with the node at index 0; the flags below change each
            // list in place.
            var paths = GetObjectHierarchyPaths(new List<IConfigurationNode> { node }, view, excludeRoot, maxParent, optionalViews);

            if (excludeNode)
            {
                foreach (var item in paths)
                {
                    // Removal happens before reversal, so index 0 is always the node itself. A
                    // path holding only the node becomes empty and yields an empty string.
                    item.RemoveAt(0);
                }
            }
            if (!bottomToTop)
            {
                foreach (var item in paths)
                {
                    // Reversal gives root-to-node order, which is the default.
                    item.Reverse();
                }
            }

            return paths;
        }

        private static IConfigurationNode GetParent
            (this IConfigurationNode configurationNode, ConfigurationView view, params ConfigurationView[] optionalViews)
        {
            // The main view is tried first, then the optional views in the order given; the first
            // non-null parent wins. The null check guards against an optional-view array passed
            // explicitly as null.
            var foundParent = configurationNode.GetParent(view);
            if (foundParent == null && optionalViews != null)
            {
                foreach (var optionalView in optionalViews)
                {
                    foundParent = configurationNode.GetParent(optionalView);
                    if (foundParent != null)
                    {
                        break;
                    }
                }
            }
            return foundParent;
        }

        private static IEnumerable<List<IConfigurationNode>> GetObjectHierarchyPaths(List<IConfigurationNode> currentPath, ConfigurationView view, bool excludeRoot,
            IConfigurationNode maxParent = null, params ConfigurationView[] optionalViews)
        {
            // Builds the path bottom-up by adding one parent per call. Each branch adds at least
            // one list, and each recursive step copies the list, so sibling paths never share a
            // list.
            if (currentPath == null)
            {
                throw new ArgumentNullException(nameof(currentPath));
            }
            if (currentPath.Count == 0)
            {
                throw new ArgumentException("Can't determine the object hierarchy as the given path has no elements.");
            }

            var listOfPaths = new List<List<IConfigurationNode>>();
            var lastNode = currentPath[currentPath.Count - 1];
            var parentNode = lastNode.GetParent(view, optionalViews);
            // Reaching a node with no parent in any of the given views ends the path there, root
            // included.
            if (parentNode == null)
            {
                // Top parent reached, return this single node and ignore the root node.
                listOfPaths.Add(currentPath);
            }
            else if (lastNode.Equals(maxParent))
            {
                // Max parent was reached, return this single node and ignore the parent.
                listOfPaths.Add(currentPath);

                if (!excludeRoot)
                {
                    // The second path goes one step past maxParent to include its parent.
                    // GetStringHierarchy never sees it, because it takes the first path.
                    var currentPathClone = new List<IConfigurationNode>(currentPath) { parentNode };
                    listOfPaths.Add(currentPathClone);
                }
            }
            else if (parentNode is IConfigurationRootNode && excludeRoot)
            {
                // We hit the root node, but we don't want to include it, ie return this list 
                // of nodes, but ignore the root.
                listOfPaths.Add(currentPath);
            }
            else
            {
                var currentPathClone = new List<IConfigurationNode>(currentPath) { parentNode };
                var found = GetObjectHierarchyPaths(currentPathClone, view, excludeRoot, maxParent, optionalViews);
                listOfPaths.AddRange(found);
            }

            return listOfPaths;
        }

        private static void FindAllChildrenOfType<T>(this IConfigurationNode configurationNode, HashSet<T> configurationNodes, bool considerCallingNode = false)
            where T : IConfigurationNode
        {
            // The caller is added only on the first call. Recursive calls pass false and instead
            // add each child as it is visited, so every node is tested once.
            if (considerCallingNode && configurationNode is T castedConfigurationNode)
            {
                configurationNodes.Add(castedConfigurationNode);
            }

            foreach (var childNode in configurationNode.GetChildren())
            {
                if (childNode is T castedChildConfigurationNode)
                {
                    configurationNodes.Add(castedChildConfigurationNode);
                }

                FindAllChildrenOfType(childNode, configurationNodes, false);
            }
        }

        public static void GetDataEntities(this IConfigurationNode configurationNode, ConfigurationView configurationView, List<DataEntities.IDataEntity> list)
        {
            // Walks GetChildren in the given view. The calling node itself is never added, even if
            // it is a data entity.
            foreach (var childNode in configurationNode.GetChildren(configurationView))
            {
                // The caller owns the list and it is not cleared, so repeated calls add to it.
                // Contains makes each check linear in the list size.
                if (childNode is DataEntities.IDataEntity dataEntity && !list.Contains(dataEntity))
                {
                    list.Add(dataEntity);
                }

                // Recursion goes on through nodes that are not data entities, and through entities
                // already in the list.
                childNode.GetDataEntities(configurationView, list);
            }
        }

        public static T CloneUsingDefinitions<T>(this T source, IConfigurationNode destinationNode = null) where T : IConfigurationNode
        {
            // Clones through IConfigurationNode.Clone with a resolver that maps each referenced id
            // to a node found by ConfigurationNodeHelper.ResolveId under destinationNode.
            return source.Clone(id => ConfigurationNodeHelper.ResolveId<IConfigurationNode>(id, destinationNode), null);
        }

        public static T CloneUsingDefinitions<T>(this T source, params IConfigurationNode[] nodesForLookup) where T : IConfigurationNode
        {
            // The lookup nodes are tried in the order given; the first that resolves the id wins,
            // and null is returned when none does. A call with one lookup node binds to the
            // overload above, which C# prefers over a params call in expanded form.
            return source.Clone(id =>
            {
                foreach (var nodeForLookup in nodesForLookup)
                {
                    IIdentifiableDefinedObject resolvedNodesForLookup = ConfigurationNodeHelper.ResolveId<IConfigurationNode>(id, nodeForLookup);
                    if (resolvedNodesForLookup != null)
                    {
                        return resolvedNodesForLookup;
                    }
                }
                return null;
            }, null);
        }

        /// <summary>
        /// Copies the node using definitions.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="destinationNode">The destination.</param>
        /// <param name="source">The source.</param>
        /// <param name="excludedProperties">The excluded properties.</param>
        public static void CopyUsingDefinitions<T>(this T destinationNode, T source, IEnumerable<string> excludedProperties = null) where T : IConfigurationNode
        {
            // Ids are resolved against the Root of destinationNode, so copied references point to
            // objects in the destination's own tree; properties named in excludedProperties are
            // passed through to CopyFrom.
            destinationNode.CopyFrom(source, id => ConfigurationNodeHelper.ResolveId<IConfigurationRootNode>(id, destinationNode?.Root), excludedProperties);
        }
    }
}
