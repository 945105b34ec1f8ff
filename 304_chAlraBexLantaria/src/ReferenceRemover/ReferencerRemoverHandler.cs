/*
 * When an owned reference or owned collection items are replaced or removed, collects the removed
 * objects together with everything they own. It then walks the object graph from a root and
 * detaches every non-owned reference to a collected object. HandleValueSet and
 * OnCollectionItemRemoved both lead into RemoveObjectAndChild. That method first builds the list
 * through the BuildListOfObjectToRemove overloads, then runs RemoveAllObjects on the root that the
 * constructor's delegate yields. Only identifiable objects enter the list, but the children of
 * every object are still searched.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.ReferenceRemover;

public class ReferencerRemoverHandler<T>
where T : class, IDefinedObject
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ReferencerRemoverHandler<T>));
    /// <summary>
    /// Maps the changed object to the root of its graph; a null root skips the detach pass.
    /// </summary>
    private readonly Func<T, T> _rootGetter;
    public ReferencerRemoverHandler(Func<T, T> rootGetter)
    {
        _rootGetter = rootGetter;
    }
    public void HandleValueSet(T source, string propertyName, object previousValue)
    {
        // A value-type previous value cannot be a graph object, so only non-null reference values
        // go on. A string passes this check but is later ignored because it is not an
        // IDefinedObject.
        if (previousValue!=null && !previousValue.GetType().IsValueType)
        {
            RemoveObjectAndChild(source, propertyName, previousValue);
        }
    }
    public void OnCollectionItemRemoved(T source, string collectionName, params object[] removedItems)
    {
        // The params array is passed on as it is, so each element is handled as one removed item.
        RemoveObjectAndChild(source, collectionName, removedItems);
    }
    private void RemoveObjectAndChild(T source, string propertyName, params object[] removedItems)
    {
        List<IDefinedObject> objectsToRemove = new List<IDefinedObject>();

        _logger.Debug($"Building list of object to remove from '{propertyName}' in [{source?.ElementDefinition?.ObjectType?.Name}]...");
        BuildListOfObjectToRemove(source, propertyName, objectsToRemove, removedItems);
        var root = _rootGetter.Invoke(source);
        if (objectsToRemove.Any() && root is not null)
        {
            RemoveAllObjects(root, objectsToRemove);
        }
    }

    /// <summary>
    /// Adds the object if it is identifiable, then recurses into what it owns: owned single
    /// references, owned collection items, and every dictionary key and value whatever their
    /// ownership.
    /// </summary>
    private void BuildListOfObjectToRemove(IDefinedObject previousValue, List<IDefinedObject> objectsToRemove)
    {
        if (previousValue is IIdentifiableDefinedObject)
        {
            objectsToRemove.Add(previousValue);
        }
        if (previousValue.ElementDefinition is IPersistedElementDefinition { } p)
        {
            foreach (var definition in p.GetDefinitions())
            {
                if (definition is IObjectDefinition { IsOwned: true } o)
                {
                    var child = o.GetObject(previousValue);
                    BuildListOfObjectToRemove(child, objectsToRemove);
                    continue;
                }
                if (definition is ICollectionDefinition { AreItemsOwned: true } c)
                {
                    foreach (var child in c.GetObjects(previousValue))
                    {
                        BuildListOfObjectToRemove(child, objectsToRemove);
                    }
                    continue;
                }
                if (definition is IDictionaryDefinition d)
                {
                    foreach (var kvp in d.GetObjects(previousValue))
                    {
                        BuildListOfObjectToRemove(kvp.Key, objectsToRemove);
                        BuildListOfObjectToRemove(kvp.Value, objectsToRemove);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Collects only when the named property of source is an owned reference, an owned collection
    /// or any dictionary. For a non-owned property or an unknown name nothing is collected, so the
    /// detach pass is skipped.
    /// </summary>
    private void BuildListOfObjectToRemove(IDefinedObject source, string propertyName, List<IDefinedObject> removedItemsIncludingChildren, params object[] removedItems)
    {
        if (source.ElementDefinition is IPersistedElementDefinition e)
        {
            var prop = e.GetDefinitions().FirstOrDefault(d => d.Name == propertyName);
            if (prop is not null)
            {
                if (prop is IObjectDefinition { IsOwned: true } o)
                {
                    BuildListOfObjectToRemove(removedItems, removedItemsIncludingChildren);
                    return;
                }
                if (prop is ICollectionDefinition { AreItemsOwned: true } c)
                {
                    BuildListOfObjectToRemove(removedItems, removedItemsIncludingChildren);
                    return;
                }
                if (prop is IDictionaryDefinition)
                {
                    BuildListOfObjectToRemove(removedItems, removedItemsIncludingChildren);
                    return;
                }
            }
        }
    }

    private void BuildListOfObjectToRemove(IEnumerable<object> removedItems, List<IDefinedObject> removedItemsIncludingChildren)
    {
        foreach (var child in removedItems)
        {
            BuildListOfObjectToRemove(child, removedItemsIncludingChildren);
        }
    }
    /// <summary>
    /// Removed items that are not IDefinedObject, such as plain values, are skipped.
    /// </summary>
    private void BuildListOfObjectToRemove(object removedItem, List<IDefinedObject> removedItemsIncludingChildren)
    {
        if (removedItem is IDefinedObject o)
        {
            BuildListOfObjectToRemove(o, removedItemsIncludingChildren);
        }
    }

    /// <summary>
    /// Walks depth-first. The set of explored nodes is created by the outermost call and shared by
    /// the recursive calls, so each node is searched once and cycles end.
    /// </summary>
    private void RemoveAllObjects(IDefinedObject node, List<IDefinedObject> objectsToRemove, HashSet<IDefinedObject> alreadyExploredNodes = null)
    {
        alreadyExploredNodes ??= new HashSet<IDefinedObject>();
        if (node == null || alreadyExploredNodes.Contains(node))
            return;


        alreadyExploredNodes.Add(node);
        _logger.Debug($"Searching '{node.ElementDefinition?.Type}' for objects to be removed:");

        if (node.ElementDefinition is IPersistedElementDefinition e)
        {
            foreach (var definition in e.GetDefinitions())
            {
                if (definition is IObjectDefinition o)
                {
                    if (o.GetObject(node) is IDefinedObject child)
                    {
                        // A non-owned reference to a collected object is cleared instead of
                        // followed, while an owned reference is always descended into.
                        if (!o.IsOwned && MustBeDeleted(child, objectsToRemove))
                        {
                            RemoveElementFromProperty(node, o);
                        }
                        else
                        {
                            RemoveAllObjects(child, objectsToRemove, alreadyExploredNodes);
                        }

                    }
                    continue;
                }
                if (definition is ICollectionDefinition c)
                {
                    if (c.GetObjects(node) is { } objects)
                    {
                        // ToArray takes a snapshot of the items, so removing an item from the
                        // collection during the loop does not disturb the enumeration.
                        foreach (var child in objects.OfType<IDefinedObject>().ToArray())
                        {
                            if (!c.AreItemsOwned && MustBeDeleted(child, objectsToRemove))
                            {
                                RemoveElementFromCollection(node, c, child);
                            }
                            else
                            {
                                RemoveAllObjects(child, objectsToRemove, alreadyExploredNodes);
                            }

                        }
                    }

                    continue;
                }
                if (definition is IDictionaryDefinition d)
                {
                    // A dictionary entry is removed when either its key or its value was
                    // collected, whatever its ownership. Keys or values that are not
                    // IDefinedObject become null here and are neither matched nor explored.
                    foreach (var k in d.GetObjects(node).ToArray())
                    {
                        var key = k.Key as IDefinedObject;
                        var value = k.Value as IDefinedObject;
                        if (MustBeDeleted(key, objectsToRemove)
                            || MustBeDeleted(value, objectsToRemove))
                        {
                            RemoveElementFromDictionary(node, d, k.Key);
                        }
                        else
                        {
                            RemoveAllObjects(key, objectsToRemove, alreadyExploredNodes);
                            RemoveAllObjects(value, objectsToRemove, alreadyExploredNodes);
                        }

                    }
                }
            }
        }
    }
    private void RemoveElementFromDictionary(IDefinedObject node, IDictionaryDefinition dictionaryDefinition, object typedKey)
    {
        _logger.Debug($"Element detected to be removed, removing...");
        dictionaryDefinition.RemoveObjectFromDictionary(node, typedKey);
    }
    private void RemoveElementFromCollection(IDefinedObject node, ICollectionDefinition collectionDefinition, IDefinedObject child)
    {
        _logger.Debug($"Element detected to be removed from '{collectionDefinition?.Name}', removing...");
        collectionDefinition?.RemoveObjectFromCollection(node, child);
    }
    private void RemoveElementFromProperty(IDefinedObject parent, IObjectDefinition definition)
    {
        _logger.Debug($"Element detected to be removed from '{definition?.Name}' in [{parent?.ElementDefinition?.Type}], removing...");
        definition?.SetObject(parent, null);
    }
    private bool MustBeDeleted(IDefinedObject child, List<IDefinedObject> objectsToRemove)
    {
        // List.Contains compares with Equals, so an object that overrides Equals can match an
        // equal object and not just the same instance; the lookup is linear in the list length.
        return objectsToRemove.Contains(child);
    }
}
