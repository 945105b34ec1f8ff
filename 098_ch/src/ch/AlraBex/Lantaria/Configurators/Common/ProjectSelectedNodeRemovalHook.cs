/*
 * Keeps the project's selected node pointing at something still in the configuration when nodes
 * are removed. As a configuration hook it reacts in two ways: when a property whose previous value
 * was a node is reassigned, and when items are removed from a collection. Both paths keep only
 * nodes held by a property marked as owning them and pass those to HandleItemsDeleted. That method
 * checks whether the selected node is one of them or lies beneath one, walking up through its
 * parents. If so, the selection moves to the source's parent when the source is a slot, or to the
 * source itself when it is a node.
 */
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    /// <summary>
    /// Use to detect removal of selected node from configuration to remove
    /// <see cref="IProject.SelectedNode"/> to prevent invalid selected node.
    /// </summary>
    public class ProjectSelectedNodeRemovalHook: IConfigurationHook
    {
        private readonly IProjectService _projectService;
        public int Priority => 1000;

        /// <inheritdoc/>
        public ProjectSelectedNodeRemovalHook(IProjectService projectService)
        {
            _projectService = projectService;
        }

        /// <inheritdoc/>
        public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
        {
            
        }

        /// <inheritdoc/>
        public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
        {
            //Case of single assignment of owned item
            if (previousValue is IConfigurationNode previousNode)
            {
                if (source.ElementDefinition is IPersistedElementDefinition elementDefinition)
                {
                    // Only a definition with this name that is an owned object definition counts;
                    // a missing or non-object definition leaves the selection untouched.
                    if (elementDefinition.GetDefinitions().FirstOrDefault(d => d.Name == propertyName) is IObjectDefinition propertyDefinition && propertyDefinition.IsOwned)
                    {
                        HandleItemsDeleted(source, previousNode);
                    }
                }
            }
        }

        /// <inheritdoc/>
        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem) { }

        /// <inheritdoc/>
        public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems)
        {
            var ownedNode = new List<IConfigurationNode>();
            foreach (var removedItem in removedItems)
            {
                if (removedItem is IConfigurationNode asNode)
                {
                    if (source.ElementDefinition is IPersistedElementDefinition elementDefinition)
                    {
                        // First throws when no definition has this name, unlike the FirstOrDefault
                        // lookup used in OnValueSet.
                        var propertyDefinition = elementDefinition.GetDefinitions().First(d => d.Name == collectionName);

                        // An owning collection and an owned single object both qualify, so this
                        // handler also covers removals reported against an object property.
                        if ((propertyDefinition is ICollectionDefinition asCollection && asCollection.AreItemsOwned)
                           || (propertyDefinition is IObjectDefinition asObject && asObject.IsOwned))
                        {
                            ownedNode.Add(asNode);
                        }
                        
                    }
                }
            }

            // Runs even when no owned node was found; with an empty array both checks below are
            // false and nothing changes.
            HandleItemsDeleted(source, ownedNode.ToArray());
        }

        private void HandleItemsDeleted(IDefinedObject source, params IConfigurationNode[] removedItems)
        {
            if(removedItems != null)
            {
                if (_projectService.Project != null && _projectService.Project.SelectedNode != null)
                {
                    //If selected node has been removed, set the nearest parent (Parent if is slot or itself by default)
                    if (removedItems.Contains(_projectService.Project.SelectedNode) || removedItems.Any(removedItem => IsParentNode(_projectService.Project.SelectedNode, removedItem)))
                    {
                        // Example: if the selection is a grandchild of a removed item X from slot
                        // S, IsParentNode climbs grandchild, child, X and matches, so S.Parent
                        // becomes selected. A source that is neither a slot nor a node leaves the
                        // selection as it is.
                        if (source is ISlot slot)
                        {
                            _projectService.Project.SelectedNode = slot.Parent;
                        }
                        else if (source is IConfigurationNode node)
                        {
                            _projectService.Project.SelectedNode = node;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up from potentialNode and returns true when targetNode is met, i.e.
        /// targetNode is potentialNode or one of its ancestors. Ends at a null parent.
        /// </summary>
        private bool IsParentNode(IConfigurationNode potentialNode, IConfigurationNode targetNode)
        {
            if (potentialNode == null)
            {
                return false;
            }

            // The static Equals tolerates a null targetNode and uses the nodes' own equality.
            if (Equals(targetNode, potentialNode))
            {
                return true;
            }

            // Recursion depth equals the selected node's depth in the parent chain.
            return IsParentNode(potentialNode.Parent, targetNode);
        }
    }
}
