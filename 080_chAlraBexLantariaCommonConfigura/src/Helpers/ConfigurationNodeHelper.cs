using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using Resources = ch.AlraBex.Lantaria.Properties.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.Helpers
{
    /// <summary>
    /// This class provides helper methods for the configuration node handling.
    /// </summary>
    public static class ConfigurationNodeHelper
    {
        /// <summary>
        /// The logger category comes from a resource string.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(Properties.Resources.ConfigurationNodeHelper_ResolveReferences);

        /// <summary>
        /// Resolves an object based on its unique ID based on a provided root node.
        /// Should the destination node be given, it will try to resolve from it, and then from the Lantaria Configuration object :)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id">The ID that is used to search.</param>
        /// <param name="destinationNode">The node that should be used as root for the search operation.</param>
        /// <returns>The node with the matching Id, or null if none exists.</returns>
        public static IIdentifiableDefinedObject ResolveId<T>(Guid id, T destinationNode)
            where T : IConfigurationNode
        {
            // A null destination node skips both lookups and returns null.
            IConfigurationNode result = destinationNode?.FindFirst<IConfigurationNode>(i => i.Id == id);
            if (result != null)
            {
                return result;
            }

            // If everything else fails, find the sensor chain in the sensor chain catalog.
            if (destinationNode?.Root is LantariaConfiguration config)
            {
                // SingleOrDefault throws if two sensor chains share the ID.
                return config.SensorChainCatalog.SensorChains.SingleOrDefault(sc => Equals(sc.Id, id));
            }

            return null;
        }

        /// <summary>
        /// Resolve the given references in the given collection.
        /// </summary>
        /// <param name="unresolvedReferencingRequests">A collection of <see cref="ReferencingRequest"/> that needs to be resolved.</param>
        /// <param name="rootConfigurationNode">The <see cref="IConfigurationNode"/> on which resolve the references.</param>
        public static void ResolveReferences(IEnumerable<ReferencingRequest> unresolvedReferencingRequests, IConfigurationNode rootConfigurationNode)
        {
            foreach (ReferencingRequest referenceRequest in unresolvedReferencingRequests)
            {
                _logger.Debug($"Resolving reference for {referenceRequest.ParentObject.GetType().Name}.{referenceRequest.PropertyName} -> {referenceRequest.ReferencedObjectId}");
                
                IIdentifiableDefinedObject referencedObject = ResolveId(referenceRequest.ReferencedObjectId, rootConfigurationNode);
                if (referencedObject != null)
                {
                    // Unresolved references are skipped silently, leaving the property unassigned.
                    referenceRequest.AssignementAction(referencedObject);
                }
            }
        }

        /// <summary>
        /// Gets the incremental default name.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="defaultItemName">Default name of the item.</param>
        public static string GetIncrementalDefaultName(this IEnumerable<IConfigurationNode> items, string defaultItemName)
        {
            // Returns the first free name in the sequence; example: with "Item1" and "Item2"
            // taken, it returns "Item3".
            string name;

            var incrementalDefaultId = 1;

            if (!items.Any())
            {
                return $"{defaultItemName}{incrementalDefaultId}";
            }

            // At most Count candidates can be taken, so Count + 1 attempts always finds a free
            // name; the collection is enumerated several times per attempt.
            for (int i = 0; i < items.Count(); i++)
            {
                name = $"{defaultItemName}{incrementalDefaultId}";

                if (items.Any(item => item.Name.Equals(name)))
                {
                    incrementalDefaultId++;
                }
                else
                {
                    return name;
                }
            }

            return $"{defaultItemName}{incrementalDefaultId}";
        }

        /// <summary>
        /// Try to get the <see cref="IConfigurationNode"/> with the same <see cref="Guid"/> in the new configuration that correspond to the one in old configuration.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="IConfigurationNode"/> that need to be found in the new configuration.</typeparam>
        /// <param name="previousConfiguration">The <see cref="IConfigurationRootNode"/> use as previous configuration.</param>
        /// <param name="activeConfiguration">The <see cref="IConfigurationRootNode"/> use as active configuration.</param>
        /// <param name="matchingDictionary">A sharable dictionary that contain the matching done on all ID.</param>
        /// <param name="usage">The usage of the ID that indicate the role of the ID.</param>
        /// <param name="configurationNodeId">The ID on which we want to get the matching.</param>
        /// <param name="matchingConfigurationNode">The matching <see cref="IConfigurationNode"/> (null if no matching).</param>
        /// <returns>A boolean indicate if a matching is found (true) or not (false).</returns>
        public static bool TryGetMatchingConfigurationNode<T>(
            IConfigurationRootNode? previousConfiguration,
            IConfigurationRootNode? activeConfiguration,
            [JetBrains.Annotations.NotNull] IDictionary<Guid, ConfigurationNodeMatchingInfo> matchingDictionary,
            string usage,
            Guid configurationNodeId,
            out T? matchingConfigurationNode) where T : class, IConfigurationNode
        {
            // Try to get the matching node that have been already stored.
            if (matchingDictionary.TryGetValue(configurationNodeId, out var matchingInfo))
            {
                // The cached match is cast to T, so a match stored under another type gives null
                // here and false.
                matchingConfigurationNode = matchingInfo.CorrespondingConfigurationNode as T;
            }
            else
            {
                // A null activeConfiguration passes through to this extension method; the new
                // match is cached for later calls, including misses.
                matchingConfigurationNode = activeConfiguration.GetMatchingConfigurationNode<T>(configurationNodeId, previousConfiguration, out matchingInfo);
                matchingDictionary.Add(configurationNodeId, matchingInfo);
            }

            // Each caller's usage is recorded on the shared match, whether cached or new.
            matchingInfo.AddUsage(usage);

            return matchingConfigurationNode != null;
        }
    }
}
