/*
 * Deep-copies objects described by persisted element definitions, either into a new instance
 * (Clone) or into an existing one (CopyFrom). It walks each property that both objects define and
 * dispatches on whether the property is a collection, a dictionary or a single object. Owned
 * values are cloned recursively, or updated in place when the destination already holds an
 * identifiable object with the same id. References to not-owned or provided objects are not
 * copied; they are queued under the referenced id and resolved only after the whole graph is
 * copied. Resolution looks first at the objects cloned in this run and then at an optional finder,
 * so a reference to an object cloned elsewhere in the same graph ends up pointing at its clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner
{
    internal class DefinedObjectCloner
    {
        /// <summary>
        /// Set by each public entry point and read by CreateClone, so it applies to every nested
        /// clone made during that call; CopyFrom therefore always gives nested identifiable clones
        /// fresh ids.
        /// </summary>
        private bool _isCloningIds;
        /// <summary>
        /// Fallback lookup for referenced ids that no object in this run was registered under. It
        /// may be null, in which case those references stay unresolved.
        /// </summary>
        private readonly Func<Guid, IIdentifiableDefinedObject> _targetItemFinder;

        /// <summary>
        /// Deferred setters keyed by the id of the referenced object or provider. Each action
        /// receives the resolved object and writes it into a destination property, collection or
        /// dictionary. None of these dictionaries is cleared, so state from one call carries into
        /// the next on the same instance; the extension methods create a new instance for each
        /// call.
        /// </summary>
        private Dictionary<Guid, List<Action<Object>>> _restoreReferencesRequests = new Dictionary<Guid, List<Action<Object>>>();
        /// <summary>
        /// Maps the id of each not-owned object or provider met during copying to its source
        /// instance.
        /// </summary>
        private Dictionary<Guid, object> _notOwnedSourceObjects = new Dictionary<Guid, object>();
        /// <summary>
        /// Maps source ids and clone ids to the clone created or filled for them;
        /// ResolveReferenceRequest looks here first.
        /// </summary>
        private Dictionary<Guid, object> _createdObjects = new Dictionary<Guid, object>();

        public DefinedObjectCloner(Func<Guid, IIdentifiableDefinedObject> targetItemFinder = null)
        {
            _targetItemFinder = targetItemFinder;
        }

        public void CopyFrom<T>(T destination, T source, IEnumerable<string> ignoredProperties = null) where T:IDefinedObject
        {
            _isCloningIds = false;
            // Destination is registered under source's id, so references back to source from
            // inside the graph resolve to destination.
            RegisterObject(source, destination);
            CopyFromInternal(destination, source, ignoredProperties);
            // Resolution runs only after all properties, including nested clones, are copied, so
            // references to objects cloned later in the walk still find their target.
            ResolveReferenceRequest();
        }

        public T Clone<T>(T source, IEnumerable<string> ignoredProperties = null, bool cloneIds = true) where T : IDefinedObject
        {
            _isCloningIds = cloneIds;
            T clone = CreateClone(source);
            RegisterObject(source, clone);
            CopyFromInternal(clone, source, ignoredProperties);
            ResolveReferenceRequest();
            return clone;
        }

        private void CopyFromInternal<T>(T destination, T source, IEnumerable<string> ignoredProperties = null) where T : IDefinedObject
        {
            // Both definitions must be IPersistedElementDefinition<T> for this T; otherwise the
            // as-cast yields null and an ArgumentOutOfRangeException is thrown.
            IPersistedElementDefinition sourceElementDefinition = source.ElementDefinition as IPersistedElementDefinition<T>;
            if(sourceElementDefinition==null)
            {
                throw new ArgumentOutOfRangeException("source", "Source ElementDefinition is not of type IPersistedElementDefinition");
            }
            IPersistedElementDefinition<T> destinationElementDefinition = destination.ElementDefinition as IPersistedElementDefinition<T>;
            if (destinationElementDefinition == null)
            {
                throw new ArgumentOutOfRangeException("destination", "Destination ElementDefinition is not of type IPersistedElementDefinition");
            }
            // Only definitions present in both lists, by their own equality, are copied, minus
            // those whose Name is in ignoredProperties; a null list ignores nothing. Example:
            // source {A,B,C}, destination {B,C,D} and ignored {C} copy only B.
            List<IPropertyDefinition> propertyDefinitions = sourceElementDefinition.GetDefinitions().Intersect(destinationElementDefinition.GetDefinitions())
                                                                                   .Where(d => ignoredProperties == null || !ignoredProperties.Contains(d.Name)).ToList();
            foreach (IPropertyDefinition propertyDefinition in propertyDefinitions)
            {
                // The checks run in this order, so a definition that implements more than one of
                // these interfaces is treated as a collection first, then as a dictionary.
                if(propertyDefinition is ICollectionDefinition)
                {
                    CopyPropertyCollection(source, destination, propertyDefinition as ICollectionDefinition);
                }
                else if(propertyDefinition is IDictionaryDefinition)
                {
                    CopyPropertyDictionary(source, destination, propertyDefinition as IDictionaryDefinition);
                }
                else if (propertyDefinition is IObjectDefinition)
                {
                    CopyPropertyObject(source, destination, propertyDefinition as IObjectDefinition);
                }
                else
                {
                    throw new InvalidOperationException("Unknown Property Definition type!");
                }
            }
        }

        private void ResolveReferenceRequest()
        {
            foreach (KeyValuePair<Guid, List<Action<object>>> pair in _restoreReferencesRequests)
            {
                Object clonedObject;
                // A hit means the referenced object was cloned or registered during this run, so
                // the reference is redirected to that instance.
                if(!_createdObjects.TryGetValue(pair.Key, out clonedObject))
                {
                    if (_targetItemFinder == null)
                    {
                        // With no finder, or when the finder returns null, the queued actions are
                        // skipped: the destination property keeps its current value and queued
                        // collection items are never added.
                        continue;
                    }
                    IIdentifiableDefinedObject requestedObject = _targetItemFinder(pair.Key);
                    if(requestedObject == null)
                    {
                        continue;
                    }
                    clonedObject = requestedObject;
                }
                foreach (Action<Object> action in pair.Value)
                {
                    // For provided values, the action rebuilds the provided object from this
                    // resolved provider, using the provider reference captured at copy time.
                    action(clonedObject);
                }
            }
        }

        /// <summary>
        /// Nested form of Clone used for property values. It neither resets _isCloningIds nor
        /// resolves references, and leaves both to the outer public call.
        /// </summary>
        private T CloneDefined<T>(T source) where T : IDefinedObject
        {
            T clone = CreateClone(source);
            RegisterObject(source, clone);
            CopyFromInternal(clone, source);
            return clone;
        } 

        private  T CreateClone<T>(T source) where T : IDefinedObject
        {
            IIdentifiableDefinedObject sourceIdentifiable = source as IIdentifiableDefinedObject;
            if (sourceIdentifiable != null)
            {
                // With _isCloningIds the clone reuses the source id, so source and clone share an
                // identity; otherwise it gets a new Guid.
                return (source.ElementDefinition as IPersistedElementDefinition<T>).Initialize(_isCloningIds ? sourceIdentifiable.Id : Guid.NewGuid());
            }
            else
            {
                // Objects that are not identifiable are initialized without an id and are never
                // registered by RegisterObject.
                return (source.ElementDefinition as IPersistedElementDefinition<T>).Initialize();
            }
        }

        /// <summary>
        /// Always register the clone under the source id and the clone id if the source is Identifiable.
        /// This allows to manage references for objects that don't exist in the source but request a restore (ref copy).
        /// </summary>
        private void RegisterObject<T>(T source, T clone) where T : IDefinedObject
        {
            // Example: cloning source id A without cloneIds gives a clone with id B. Both A and B
            // then map to the clone, so a queued reference to A resolves to it. With cloneIds,
            // both keys are A.
            IIdentifiableDefinedObject sourceIdentifiable = source as IIdentifiableDefinedObject;
            if (sourceIdentifiable != null)
            {
                _createdObjects[sourceIdentifiable.Id] = clone;
                _createdObjects[(clone as IIdentifiableDefinedObject).Id] = clone;
            }
        }

        private object Clone(object source)
        {
            IDefinedObject definedSource = source as IDefinedObject;
            if (definedSource != null)
            {
                // recursive clone
                return CloneDefined(definedSource);
            }
            // An ICloneable value is replaced by whatever its own Clone returns. Any other value
            // is returned as the same reference, so it is shared between source and destination.
            ICloneable cloneableSource = source as ICloneable;
            if (cloneableSource != null)
            {
                return cloneableSource.Clone();
            }
            return source;
        }

        private void CopyPropertyObject<T>(T source, T destination, IObjectDefinition objectDefinition) where T : IDefinedObject
        {
            object sourceObject = objectDefinition.GetObject(source);
            if (sourceObject != null)
            {
                // Provided objects are never cloned. The copy records the provider's id and a
                // provider-specific reference, and the value is rebuilt from the resolved provider
                // when references are resolved.
                IProvidedObject providedSourceObject = sourceObject as IProvidedObject;
                if (providedSourceObject != null)
                {
                    IProvidedElementDefinition providedObjectElementDefinition = (IProvidedElementDefinition)providedSourceObject.ElementDefinition;
                    IIdentifiableDefinedObject provider = providedObjectElementDefinition.GetProviderObject(providedSourceObject);
                    object providerReference = providedObjectElementDefinition.GetProviderObjectReference(providedSourceObject, provider);

                    _notOwnedSourceObjects[provider.Id] = provider;
                    List<Action<object>> setActions;
                    if (!_restoreReferencesRequests.TryGetValue(provider.Id, out setActions))
                    {
                        setActions = new List<Action<object>>();
                        _restoreReferencesRequests[provider.Id] = setActions; 
                    }

                    setActions.Add((o) =>
                    {
                        objectDefinition.SetObject(destination, providedObjectElementDefinition.GetProvidedObjectFromProvider(o, providerReference));
                    });
                    return;
                }

                // A not-owned identifiable value is a reference, not a child. It is queued by id,
                // so the destination ends up pointing at the clone of that object, or at what the
                // finder returns. A not-owned value that is not identifiable falls through and is
                // copied like an owned one.
                if (!objectDefinition.IsOwned)
                {
                    IIdentifiableDefinedObject sourceIdentifiableDefinedObject = sourceObject as IIdentifiableDefinedObject;
                    if (sourceIdentifiableDefinedObject != null)
                    {
                        List<Action<object>> setActions;
                        if (!_restoreReferencesRequests.TryGetValue(sourceIdentifiableDefinedObject.Id, out setActions))
                        {
                            setActions = new List<Action<object>>();
                            _restoreReferencesRequests[sourceIdentifiableDefinedObject.Id] = setActions; 
                        }
                        _notOwnedSourceObjects[sourceIdentifiableDefinedObject.Id]  = sourceIdentifiableDefinedObject;
                        setActions.Add((o) =>
                        {
                            objectDefinition.SetObject(destination, o);
                        });
                        return;
                    }
                }
                // If the destination already holds an identifiable object with the same id, that
                // instance is kept and updated in place; otherwise a clone of the source value
                // replaces it.
                object destinationValue = objectDefinition.GetObject(destination);
                IIdentifiableDefinedObject sourceDefinedObject = sourceObject as IIdentifiableDefinedObject;
                if (sourceDefinedObject != null)
                {
                    IIdentifiableDefinedObject destinationDefinedObject = destinationValue as IIdentifiableDefinedObject;
                    if (destinationDefinedObject != null && sourceDefinedObject.Id == destinationDefinedObject.Id)
                    {
                        destinationDefinedObject.CopyFrom(sourceDefinedObject);
                        return;
                    }
                }
                objectDefinition.SetObject(destination, Clone(sourceObject));
            }
            else // value is null
            {
                // A null source value clears the destination property.
                objectDefinition.SetObject(destination, null);
            }
        }

        private void CopyPropertyCollection<T>(T source, T destination, ICollectionDefinition collectionDefinition) where T:IDefinedObject
        { 
            IEnumerable<Object> sourceCollection = collectionDefinition.GetObjects(source);
            IEnumerable<Object> destinationCollection = collectionDefinition.GetObjects(destination);
            List<object> clonedItems = new List<object>();
            // A null source collection contributes no items, so the removal pass below empties the
            // destination collection.
            if(sourceCollection!=null)
            {
                foreach (object sourceItem in sourceCollection)
                {
                    IProvidedObject providedSourceItem = sourceItem as IProvidedObject;
                    if(providedSourceItem != null)
                    {
                        IProvidedElementDefinition providedObjectElementDefinition = (IProvidedElementDefinition)providedSourceItem.ElementDefinition;
                        IIdentifiableDefinedObject provider = providedObjectElementDefinition.GetProviderObject(providedSourceItem);
                        object providerReference = providedObjectElementDefinition.GetProviderObjectReference(providedSourceItem, provider);
                        _notOwnedSourceObjects[provider.Id] = provider;


                        List<Action<object>> setActions;
                        if (!_restoreReferencesRequests.TryGetValue(provider.Id, out setActions))
                        {
                            setActions = new List<Action<object>>();
                            _restoreReferencesRequests[provider.Id] = setActions;
                        }

                        // Provided items are added only when references resolve. They are not
                        // recorded in clonedItems, so an equal item already in destination is
                        // removed by the pass below.
                        setActions.Add((o) => collectionDefinition.AddObjectToCollection(destination, providedObjectElementDefinition.GetProvidedObjectFromProvider(o, providerReference)));
                    }
                    else
                    {
                        // Not-owned identifiable items are queued and skipped, so they are missing
                        // from clonedItems. An equal item already in destination is removed below,
                        // and the resolved object is added only when references resolve.
                        if (!collectionDefinition.AreItemsOwned)
                        {
                            IIdentifiableDefinedObject identifiableDefinedObject = sourceItem as IIdentifiableDefinedObject;
                            if (identifiableDefinedObject != null)
                            {
                                List<Action<object>> setActions;
                                if (!_restoreReferencesRequests.TryGetValue(identifiableDefinedObject.Id, out setActions))
                                {
                                    setActions = new List<Action<object>>();
                                    _restoreReferencesRequests[identifiableDefinedObject.Id] = setActions; 
                                }
                                _notOwnedSourceObjects[identifiableDefinedObject.Id] = identifiableDefinedObject;
                                setActions.Add((o) => collectionDefinition.AddObjectToCollection(destination, o));
                                continue;
                            } 
                        }
                        {
                            // Reached for owned items and for not-owned items that are not
                            // identifiable. An identifiable item whose id already exists in
                            // destination is updated in place and kept.
                            IIdentifiableDefinedObject sourceIdentifiableDefinedObject = sourceItem as IIdentifiableDefinedObject;
                            if (sourceIdentifiableDefinedObject != null)
                            {
                                IIdentifiableDefinedObject destinationIdentifiableDefinedObject = destinationCollection.FirstOrDefault(i =>
                                {
                                    IIdentifiableDefinedObject destinationIdentifiableDefinedObject_ =
                                        i as IIdentifiableDefinedObject;
                                    return destinationIdentifiableDefinedObject_ != null &&
                                           sourceIdentifiableDefinedObject.Id == destinationIdentifiableDefinedObject_.Id;
                                }) as IIdentifiableDefinedObject;
                                if (destinationIdentifiableDefinedObject != null)
                                {
                                    destinationIdentifiableDefinedObject.CopyFrom(sourceIdentifiableDefinedObject);
                                    clonedItems.Add(destinationIdentifiableDefinedObject);
                                    continue;
                                }
                            }
                        }
                        // Items without a match are cloned and appended. Example with owned items:
                        // source [A(id1), B(id2)] and destination [A'(id1), C(id3)] update A' from
                        // A, add a clone of B and remove C, giving [A', clone of B].
                        object clonedItem = Clone(sourceItem);
                        collectionDefinition.AddObjectToCollection(destination, clonedItem);
                        clonedItems.Add(clonedItem);    
                    }
                }
            }
            // remove any surplus items in destination
            foreach (object destinationItem in destinationCollection.Except(clonedItems).ToList())
            {
                // ToList takes a snapshot before any removal, so removing items does not disturb
                // the enumeration.
                collectionDefinition.RemoveObjectFromCollection(destination, destinationItem);
            }
        }

        private void CopyPropertyDictionary<T>(T source, T destination, IDictionaryDefinition dictionaryDefinition) where T:IDefinedObject
        {
            IEnumerable<KeyValuePair<object, object>> sourceCollection = dictionaryDefinition.GetObjects(source);
            // Destination entries are copied into a Dictionary first, so the lookups and the
            // removal pass work on a snapshot taken before any additions.
            Dictionary<object, object> destinationCollection = dictionaryDefinition.GetObjects(destination).ToDictionary(e => e.Key, e => e.Value);
            List<object> clonedItems = new List<object>();
            if(sourceCollection!=null)
            {
                foreach (KeyValuePair<object, object> pair in sourceCollection)
                {
                    
                    // Keys also go through Clone. A key that is neither IDefinedObject nor
                    // ICloneable is returned unchanged, so the lookup matches it against the
                    // snapshot by the key's own equality.
                    object key = Clone(pair.Key);
                    
                    object existingDestinationPair;
                    if(destinationCollection.TryGetValue(key, out existingDestinationPair))
                    {
                        IIdentifiableDefinedObject destinationIdentifiableDefinedObject = existingDestinationPair as IIdentifiableDefinedObject;
                        // An existing value is updated in place only when it and the source value
                        // are both identifiable with the same id; otherwise the cloned source
                        // value is passed to AddObjectToDictionary for this key.
                        if (destinationIdentifiableDefinedObject != null)
                        {
                            IIdentifiableDefinedObject sourceIdentifiableDefinedObject = pair.Value as IIdentifiableDefinedObject;
                            if (sourceIdentifiableDefinedObject != null && destinationIdentifiableDefinedObject.Id == sourceIdentifiableDefinedObject.Id)
                            {
                                destinationIdentifiableDefinedObject.CopyFrom(sourceIdentifiableDefinedObject);
                                clonedItems.Add(key);
                                continue;
                            }
                        }
                    }
                    dictionaryDefinition.AddObjectToDictionary(destination, key, Clone(pair.Value));
                    clonedItems.Add(key);
                    
                }
            }
            // remove items that are not in the Source Dictionary
            foreach (object removedKey in destinationCollection.Keys.Except(clonedItems).ToList())
            {
                // Example: source {k1: X(id1)} and destination {k1: X'(id1), k2: Y} update X' in
                // place under k1 and drop k2.
                dictionaryDefinition.RemoveObjectFromDictionary(destination, removedKey);
            }
        }
    }
}
