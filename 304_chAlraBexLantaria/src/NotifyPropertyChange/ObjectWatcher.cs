/*
 * Watches a graph of objects that raise property and collection change events, and re-raises every
 * relevant change through the single ObjectChanged event. The constructor walks the root's
 * persisted property definitions. It recurses into object-valued children and collection items and
 * attaches PropertyChanged and CollectionChanged handlers as it goes. Two registries link the
 * handlers back to the walk: per object, the child value and remaining path recorded for each
 * watched property name, and per collection, the path its new items must be watched with. When a
 * watched property or collection changes, the old subtree is unhooked, the new one is hooked with
 * the same path, and subscribers are notified.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.NotifyPropertyChange;

public class ObjectWatcher : IDisposable
{
    /// <summary>
    /// Maps each walked object to the properties chosen for it: a property name leads to the child
    /// value last seen there (null for scalar or empty properties) and the path left to follow
    /// below it. OnObjectPropertyChanged only reacts to senders found here, and only to the names
    /// recorded for them.
    /// </summary>
    private readonly Dictionary<object, Dictionary<string, (object, string[])>> _registeredObjectsByParents = new Dictionary<object, Dictionary<string, (object, string[])>>(new ObjectReferenceComparer());

    /// <summary>
    /// Maps each hooked collection object to the remaining path its items were watched with, so
    /// items added later in OnCollectionChanged follow the same path; a null path means every
    /// property is watched.
    /// </summary>
    private readonly Dictionary<object, string[]> _registeredCollections = new Dictionary<object, string[]>();

    /// <summary>
    /// Items last seen in each watched collection, so items dropped by a Reset can be released.
    /// </summary>
    private readonly Dictionary<object, List<object>> _collectionItems = new Dictionary<object, List<object>>();

    /// <summary>
    /// Only matters once an explicit path has been fully consumed (is empty): it decides whether
    /// the object the path ends on still has all its properties watched. A null path watches
    /// everything regardless of this flag.
    /// </summary>
    private readonly bool _watchSubChildren;

    public object WatchedObject { get; }

    /// <summary>
    /// Subscribers receive the object that changed together with the original property or
    /// collection event arguments.
    /// </summary>
    public event EventHandler<ObjectWatcher, ObjectChangedEventArgs> ObjectChanged;

    public ObjectWatcher(object watchedObject)
        : this(watchedObject, watchSubChildren: true)
    {
    }

    /// <summary>
    /// The root must implement both INotifyPropertyChanged and IDefinedObject; a null root throws
    /// ArgumentNullException and a missing interface throws ArgumentException, before any state is
    /// set.
    /// </summary>
    public ObjectWatcher(object watchedObject, bool watchSubChildren, params string[] watchedChildrenPath)
    {
        if (watchedObject == null)
        {
            throw new ArgumentNullException();
        }

        if (!(watchedObject is INotifyPropertyChanged))
        {
            throw new ArgumentException(ObjectWatcherStrings.ObjectMustBeAncestorOf_NOTIFYPROPERTYCHANGED);
        }

        if (!(watchedObject is IDefinedObject))
        {
            throw new ArgumentException(ObjectWatcherStrings.ObjectMustBeAncestorOf_DEFINEDOBJECT);
        }

        // Passing no path segments gives a null path, which watches every property at every depth
        // whatever watchSubChildren says. With segments "A", "B", only property A of the root and
        // property B of that child are followed; below B, properties are watched only when
        // watchSubChildren is true, and changes to the other properties along the path are
        // ignored.
        if (watchedChildrenPath.Length == 0)
        {
            watchedChildrenPath = null;
        }

        _watchSubChildren = watchSubChildren;
        WatchedObject = watchedObject;
        WatchObjectChanges(watchedObject, watchedChildrenPath);
    }

    public void Dispose()
    {
        UnsubscribeFromObject(WatchedObject);
    }

    /// <summary>
    /// Every object passed here gets an entry in the parent registry, even without a persisted
    /// definition, because OnObjectPropertyChanged ignores senders that have none. For defined
    /// objects, the properties are walked before the PropertyChanged handler is attached.
    /// </summary>
    private void WatchObjectChanges(object watchedObject, params string[] watchedChildrenPath)
    {
        if (watchedObject is IDefinedObject definedObject)
        {
            if (!_registeredObjectsByParents.TryGetValue(definedObject, out var value))
            {
                value = (_registeredObjectsByParents[definedObject] = new Dictionary<string, (object, string[])>());
            }

            if (definedObject.ElementDefinition is IPersistedElementDefinition definition)
            {
                WatchObjectPropertiesChanges(definedObject, definition, value, watchedChildrenPath);
            }
        }

        if (watchedObject is INotifyPropertyChanged notifyPropertyChanged)
        {
            if (!_registeredObjectsByParents.TryGetValue(notifyPropertyChanged, out var value2))
            {
                value2 = (_registeredObjectsByParents[notifyPropertyChanged] = new Dictionary<string, (object, string[])>());
            }

            notifyPropertyChanged.PropertyChanged += OnObjectPropertyChanged;
        }
    }

    /// <summary>
    /// Filters definitions by the path: null accepts every property, empty accepts every property
    /// only when _watchSubChildren is set, and non-empty accepts only the property named by its
    /// first segment. Each accepted name is recorded, even for scalar properties with a null value,
    /// so a later change of that property is still forwarded.
    /// </summary>
    private void WatchObjectPropertiesChanges(IDefinedObject watchedObject, IPersistedElementDefinition definition, Dictionary<string, (object, string[])> properties, params string[] watchedChildrenPath)
    {
        foreach (IPropertyDefinition definition2 in definition.GetDefinitions())
        {
            if (watchedChildrenPath == null || (watchedChildrenPath.Length == 0 && _watchSubChildren) || (watchedChildrenPath.Length != 0 && watchedChildrenPath.First() == definition2.Name))
            {
                bool followsPath = watchedChildrenPath != null && watchedChildrenPath.Length > 0;
                if (followsPath)
                {
                    // Drops the matched segment, so ["A","B"] becomes ["B"] for the child of A.
                    // The loop breaks right after this property, so no other definition sees the
                    // shortened path.
                    watchedChildrenPath = watchedChildrenPath.SubArray(1, watchedChildrenPath.Length - 1);
                }

                object value = null;
                if (definition2 is IObjectDefinition definition3)
                {
                    value = WatchPropertyChanges(watchedObject, definition3, watchedChildrenPath);
                }
                else if (definition2 is ICollectionDefinition definition4 && (value = WatchCollectionChanges(watchedObject, definition4, watchedChildrenPath)) != null)
                {
                    // Only non-null collection objects are recorded, which is where
                    // OnCollectionChanged later looks up the path for new items.
                    _registeredCollections[value] = watchedChildrenPath;
                }

                properties[definition2.Name] = (value, watchedChildrenPath);
                if (followsPath)
                {
                    break;
                }
            }
        }
    }

    private object WatchPropertyChanges(IDefinedObject watchedObject, IObjectDefinition propertyDefinition, params string[] watchedChildrenPath)
    {
        object obj = propertyDefinition.GetObject(watchedObject);
        if (obj != null)
        {
            WatchObjectChanges(obj, watchedChildrenPath);
        }

        return obj;
    }

    /// <summary>
    /// The items come from the collection definition, while the object hooked for CollectionChanged
    /// is read by reflection from the public property that has the definition's name. A value that
    /// does not raise CollectionChanged still has its items watched but gets no handler and no
    /// snapshot. The returned object is that property value and may be null.
    /// </summary>
    private object WatchCollectionChanges(IDefinedObject watchedObject, ICollectionDefinition collectionDefinition, params string[] watchedChildrenPath)
    {
        IEnumerable<object> objects = collectionDefinition.GetObjects(watchedObject);
        if (objects != null)
        {
            foreach (object item in objects)
            {
                WatchObjectChanges(item, watchedChildrenPath);
            }
        }

        object propertyValue = GetPropertyValue(watchedObject, collectionDefinition.Name);
        if (propertyValue is INotifyCollectionChanged notifyCollectionChanged)
        {
            notifyCollectionChanged.CollectionChanged += OnCollectionChanged;
            // Snapshot of the current items: a Reset event carries no OldItems, so
            // OnCollectionChanged compares against this list to find which items to unhook.
            _collectionItems[propertyValue] = (propertyValue as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
        }

        return propertyValue;
    }

    private static object GetPropertyValue(object src, string propName)
    {
        // Yields null when the type has no public property of that name or when its value is null.
        return src.GetType().GetProperty(propName)?.GetValue(src, null);
    }

    /// <summary>
    /// Mirrors the watching side. A collection only loses its CollectionChanged handler and its two
    /// collection registry entries, matching how collections are hooked, while any other object
    /// raising PropertyChanged is unhooked. A defined object then recurses into its object
    /// children, its collection properties and their items. Null matches no branch and does
    /// nothing.
    /// </summary>
    private void UnsubscribeFromObject(object objectToUnsubscribe)
    {
        if (objectToUnsubscribe is INotifyCollectionChanged notifyCollectionChanged)
        {
            notifyCollectionChanged.CollectionChanged -= OnCollectionChanged;
            _registeredCollections.Remove(objectToUnsubscribe);
            _collectionItems.Remove(objectToUnsubscribe);
        }
        else if (objectToUnsubscribe is INotifyPropertyChanged notifyPropertyChanged)
        {
            notifyPropertyChanged.PropertyChanged -= OnObjectPropertyChanged;
        }

        if (objectToUnsubscribe is IDefinedObject definedObject && definedObject.ElementDefinition is IPersistedElementDefinition persistedElementDefinition)
        {
            foreach (IPropertyDefinition definition in persistedElementDefinition.GetDefinitions())
            {
                if (definition is IObjectDefinition objectDefinition)
                {
                    object objectToUnsubscribe2 = objectDefinition.GetObject(definedObject);
                    UnsubscribeFromObject(objectToUnsubscribe2);
                    continue;
                }

                if (definition is ICollectionDefinition collectionDefinition)
                {
                    // The collection object is read the same way WatchCollectionChanges read it,
                    // so the instance that received the handler is the one unhooked.
                    object propertyValue = GetPropertyValue(objectToUnsubscribe, collectionDefinition.Name);
                    UnsubscribeFromObject(propertyValue);
                    IEnumerable<object> objects = collectionDefinition.GetObjects(definedObject);
                    if (objects == null)
                    {
                        continue;
                    }

                    foreach (object item in objects)
                    {
                        UnsubscribeFromObject(item);
                    }
                }
            }
        }
    }

    private void NotifyObjectChanged(object modifiedObject, EventArgs args)
    {
        this.ObjectChanged?.Invoke(this, new ObjectChangedEventArgs(modifiedObject, args));
    }

    /// <summary>
    /// For a defined sender, only recorded property names count. The old child subtree is unhooked,
    /// the current value is re-read through its definition and watched with the stored remaining
    /// path, and the record is replaced before subscribers are told. Scalar properties pass through
    /// the same steps with null children.
    /// </summary>
    private void OnObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (_registeredObjectsByParents.TryGetValue(sender, out var value))
        {
            if (sender is IDefinedObject definedObject && definedObject.ElementDefinition is IPersistedElementDefinition persistedElementDefinition)
            {
                if (value.TryGetValue(e.PropertyName, out var value2))
                {
                    UnsubscribeFromObject(value2.Item1);
                    IPropertyDefinition propertyDefinition = persistedElementDefinition.GetDefinitions().FirstOrDefault((IPropertyDefinition p) => p.Name.Equals(e.PropertyName));
                    object newChild = null;
                    if (propertyDefinition is IObjectDefinition objectDefinition)
                    {
                        newChild = WatchPropertyChanges(definedObject, objectDefinition, value2.Item2);
                    }
                    else if (propertyDefinition is ICollectionDefinition collectionDefinition)
                    {
                        newChild = WatchCollectionChanges(definedObject, collectionDefinition, value2.Item2);
                    }

                    value[e.PropertyName] = (newChild, value2.Item2);

                    NotifyObjectChanged(sender, e);
                }
            }
            else if (sender is INotifyCollectionChanged || sender is INotifyPropertyChanged)
            {
                // Senders without a persisted definition, such as plain items, are forwarded for
                // any property except HasChanged and Modified on Bindable objects.
                if (!(sender is Bindable) || (!(e.PropertyName == "HasChanged") && !(e.PropertyName == "Modified")))
                {
                    NotifyObjectChanged(sender, e);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the snapshot in step with the collection, unhooks removed items, hooks added items and
    /// always notifies at the end. Replace and Move events carry both OldItems and NewItems, so
    /// those items are unhooked and then hooked again.
    /// </summary>
    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        List<object> currentItems = (sender as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
        if (e.Action == NotifyCollectionChangedAction.Reset && _collectionItems.TryGetValue(sender, out var previousItems))
        {
            // Example: the snapshot is [a, b, c] and a Clear leaves the collection empty, so a, b
            // and c are unhooked here; items still present after the Reset keep their handlers.
            foreach (object previousItem in previousItems.Where((object p) => !currentItems.Contains(p)))
            {
                UnsubscribeFromObject(previousItem);
            }
        }

        _collectionItems[sender] = currentItems;

        if (e.OldItems != null)
        {
            foreach (object oldItem in e.OldItems)
            {
                UnsubscribeFromObject(oldItem);
            }
        }

        if (e.NewItems != null)
        {
            foreach (object newItem in e.NewItems)
            {
                // A collection with no recorded path yields null, so every property of the new
                // item is watched.
                _registeredCollections.TryGetValue(sender, out var value);
                WatchObjectChanges(newItem, value);
            }
        }

        NotifyObjectChanged(sender, e);
    }
}
