/*
 * Repoints non-owned references inside one object graph to the objects with the same Id found in
 * another graph. The public ReplaceReferences first walks the source graph through owned objects,
 * owned collections and dictionary values, indexing every identifiable object by Id. It then walks
 * the target graph the same way and replaces each non-owned object property or collection item
 * whose Id is in that index. Only objects whose ElementDefinition is an
 * IPersistedElementDefinition are walked. Property definitions that are not object, collection or
 * dictionary definitions throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Persistance.Helpers
{
    public static class ObjectReferenceUpdater
    {
        /// <summary>
        /// The index is complete before any replacement, so a reference can be repointed to a
        /// source object anywhere in that graph, however deep.
        /// </summary>
        public static void ReplaceReferences(IDefinedObject rootObjectToFindDependencies, IDefinedObject referencesSourceObject)
        {
            var identifiableDefinedObjects = new Dictionary<Guid, IIdentifiableDefinedObject>();
            GetAllIdentifiableObjects(referencesSourceObject, identifiableDefinedObjects);
            ReplaceReferences(rootObjectToFindDependencies, identifiableDefinedObjects);
        }

        /// <summary>
        /// Walks down owned children recursively, changing only non-owned links; owned objects
        /// themselves are never swapped.
        /// </summary>
        private static void ReplaceReferences(IDefinedObject definedObject, Dictionary<Guid, IIdentifiableDefinedObject> identifiableDefinedObjects)
        {
            var definedObjectElementDefinition = definedObject.ElementDefinition as IPersistedElementDefinition;
            // Without a persisted element definition the properties are unknown, so this object
            // and everything below it are left untouched.
            if (definedObjectElementDefinition == null)
            {
                return;
            }

            foreach (var propertyDefinition in definedObjectElementDefinition.GetDefinitions())
            {
                var objectDefinition = propertyDefinition as IObjectDefinition;
                if (objectDefinition != null)
                {
                    var o = objectDefinition.GetObject(definedObject);
                    // Owned objects are entered so that references held deeper in the tree are
                    // also repointed.
                    if (objectDefinition.IsOwned)
                    {
                        var ownedDefinedObject = o as IDefinedObject;
                        if (ownedDefinedObject != null)
                        {
                            ReplaceReferences(ownedDefinedObject, identifiableDefinedObjects);
                        }
                    }
                    else
                    {
                        var referencedIdentifiableObject = o as IIdentifiableDefinedObject;
                        IIdentifiableDefinedObject referencedWantedObject;
                        // Values that are null, not identifiable or whose Id is absent from the
                        // index keep their current reference.
                        if (referencedIdentifiableObject != null && identifiableDefinedObjects.TryGetValue(referencedIdentifiableObject.Id, out referencedWantedObject))
                        {
                            objectDefinition.SetObject(definedObject, referencedWantedObject);
                        }
                    }

                    continue;
                }

                var collectionDefinition = propertyDefinition as ICollectionDefinition;
                if (collectionDefinition != null)
                {
                    // Items are copied first so that removing and adding items below does not
                    // change the sequence being iterated.
                    var collectionItems = collectionDefinition.GetObjects(definedObject).ToArray();

                    if (collectionDefinition.AreItemsOwned)
                    {
                        var ownedDefinedObjects = collectionItems.OfType<IDefinedObject>();
                        foreach (var ownedDefinedObject in ownedDefinedObjects)
                        {
                            ReplaceReferences(ownedDefinedObject, identifiableDefinedObjects);
                        }
                    }
                    else
                    {
                        // Remove all references and add the final ones.
                        var referencedObjects = collectionItems.OfType<IIdentifiableDefinedObject>().ToList();
                        foreach (var referencedObject in referencedObjects)
                        {
                            IIdentifiableDefinedObject referencedWantedObject;
                            // Example: references A (Id 1) and B (Id 2), with only Id 1 indexed to
                            // A2: A is removed and A2 added, B stays.
                            if (identifiableDefinedObjects.TryGetValue(referencedObject.Id, out referencedWantedObject))
                            {
                                collectionDefinition.RemoveObjectFromCollection(definedObject, referencedObject);
                                collectionDefinition.AddObjectToCollection(definedObject, referencedWantedObject);
                            }
                        }
                    }

                    continue;
                }

                var dictionaryDefinition = propertyDefinition as IDictionaryDefinition;
                if (dictionaryDefinition != null)
                {
                    // Can't manage references for dictionaries since their are not owned, then IncomingReferences are shared

                    foreach (var dictionaryEntry in dictionaryDefinition.GetObjects(definedObject))
                    {
                        var ownedDefinedObject = dictionaryEntry.Value as IDefinedObject;
                        if (ownedDefinedObject != null)
                        {
                            ReplaceReferences(ownedDefinedObject, identifiableDefinedObjects);
                        }
                    }

                    continue;
                }

                // Reaching here means the definition is of an unhandled kind; failing loudly stops
                // references from being left half updated.
                throw new NotSupportedException($"Property Definition {propertyDefinition.Name} with type {propertyDefinition.GetType()} is not supported");
            }
        }

        /// <summary>
        /// Collects identifiable objects reachable through ownership into allObjects; non-owned
        /// links are skipped so referenced objects are not indexed. Dictionary.Add throws if two
        /// collected objects share an Id.
        /// </summary>
        private static void GetAllIdentifiableObjects(IDefinedObject definedObject, IDictionary<Guid, IIdentifiableDefinedObject> allObjects)
        {
            var definedObjectElementDefinition = definedObject.ElementDefinition as IPersistedElementDefinition;
            if (definedObjectElementDefinition == null)
            {
                return;
            }

            foreach (var propertyDefinition in definedObjectElementDefinition.GetDefinitions())
            {
                var objectDefinition = propertyDefinition as IObjectDefinition;
                if (objectDefinition != null)
                {
                    if (!objectDefinition.IsOwned)
                    {
                        continue;
                    }

                    var o = objectDefinition.GetObject(definedObject);
                    // The object is indexed when identifiable and, separately, walked when it is
                    // an IDefinedObject.
                    var identifiableObject = o as IIdentifiableDefinedObject;
                    if (identifiableObject != null)
                    {
                        allObjects.Add(identifiableObject.Id, identifiableObject);
                    }

                    var ownedDefinedObject = o as IDefinedObject;
                    if (ownedDefinedObject != null)
                    {
                        GetAllIdentifiableObjects(ownedDefinedObject, allObjects);
                    }

                    continue;
                }

                var collectionDefinition = propertyDefinition as ICollectionDefinition;
                if (collectionDefinition != null)
                {
                    if (!collectionDefinition.AreItemsOwned)
                    {
                        continue;
                    }

                    var collectionElements = collectionDefinition.GetObjects(definedObject).ToArray();
                    // Items that are not IDefinedObject are neither indexed nor walked.
                    foreach (var collectionElement in collectionElements.OfType<IDefinedObject>())
                    {
                        var identifiableObject = collectionElement as IIdentifiableDefinedObject;
                        if (identifiableObject != null)
                        {
                            allObjects.Add(identifiableObject.Id, identifiableObject);
                        }

                        GetAllIdentifiableObjects(collectionElement, allObjects);
                    }

                    continue;
                }

                var dictionaryDefinition = propertyDefinition as IDictionaryDefinition;
                if (dictionaryDefinition != null)
                {
                    // Can't manage references for dictionaries since their are not owned, then IncomingReferences are shared

                    foreach (var dictionaryEntry in dictionaryDefinition.GetObjects(definedObject))
                    {
                        // Dictionary values are indexed and walked whatever their ownership, since
                        // ownership is not checked here.
                        var identifiableDefinedObject = dictionaryEntry.Value as IIdentifiableDefinedObject;
                        if (identifiableDefinedObject != null)
                        {
                            allObjects.Add(identifiableDefinedObject.Id, identifiableDefinedObject);
                        }

                        var ownedDefinedObject = dictionaryEntry.Value as IDefinedObject;
                        if (ownedDefinedObject != null)
                        {
                            GetAllIdentifiableObjects(ownedDefinedObject, allObjects);
                        }
                    }

                    continue;
                }

                throw new NotSupportedException($"Property Definition {propertyDefinition.Name} with type {propertyDefinition.GetType()} is not supported");
            }
        }
    }
}
