/*
 * Base for bindable properties and a static registry that hands out one shared wrapper per object,
 * declaring type and property name. GetProperty routes two special property names on configuration
 * nodes to the cached name wrappers, and everything else to PropertyBindableProperty instances
 * kept in nested dictionaries. Each wrapper keeps a set of bound items. A change raised by a
 * writable item reaches OnValueChanged in the subclass, which updates the source and calls
 * NotifyBoundItems to push the new value to all items. PulseAllProperties re-sends current values
 * for one object, and Remove or ClearAllProperties drop generic wrappers from the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls;

internal abstract class PropertyBindable
{
    /// <summary>
    /// Compares bound items by reference; every item hashes to 0, so membership rests entirely on
    /// the equality check.
    /// </summary>
    private class ReferenceComparer : ObjectReferenceComparer, IEqualityComparer<IBindable>
    {
        bool IEqualityComparer<IBindable>.Equals(IBindable x, IBindable y)
        {
            return x == y;
        }

        int IEqualityComparer<IBindable>.GetHashCode(IBindable obj)
        {
            return 0;
        }
    }

    private readonly HashSet<IBindable> m_boundItems;
    /// <summary>
    /// Declared before m_allProperties because static field initializers run in text order; placed
    /// after it, the dictionary below would receive a null comparer.
    /// </summary>
    private static readonly ReferenceComparer m_comparer = new ReferenceComparer();

    /// <summary>
    /// Holds one name wrapper per node, kept apart from m_allProperties; Remove and
    /// ClearAllProperties leave it untouched.
    /// </summary>
    private static readonly Dictionary<IConfigurationNode, NamePropertyBindable> m_nameProperties = new Dictionary<IConfigurationNode, NamePropertyBindable>();
    private static readonly Dictionary<object, Dictionary<Type, Dictionary<string, PropertyBindableProperty>>> m_allProperties = new Dictionary<object, Dictionary<Type, Dictionary<string, PropertyBindableProperty>>>(m_comparer);
    public abstract object Object { get; }

    public abstract string PropertyName { get; }

    public abstract Type ObjectType { get; }

    public abstract Type PropertyType { get; }

    public abstract object Value { get; set; }

    protected PropertyBindable()
    {
        m_boundItems = new HashSet<IBindable>(m_comparer);
    }

    public virtual void PulseValueChanged()
    {
        NotifyBoundItems(Value);
    }

    public bool ContainsBoundItem(IBindable bindable)
    {
        return m_boundItems.Contains(bindable);
    }

    /// <summary>
    /// Read-only items still receive values through NotifyBoundItems, but their own changes are not
    /// written back, since OnValueChanged is subscribed only for writable items.
    /// </summary>
    public void AddBoundItem(IBindable bindable, bool isReadOnly)
    {
        m_boundItems.Add(bindable);
        if (!isReadOnly)
        {
            bindable.ValueChanged += OnValueChanged;
        }
    }

    public bool RemoveBoundItem(IBindable bindable)
    {
        bindable.ValueChanged -= OnValueChanged;
        return m_boundItems.Remove(bindable);
    }

    protected void NotifyBoundItems(object value)
    {
        // If an item raises ValueChanged when its Value is set, the subclass's early return on
        // equal values ends that round trip.
        foreach (IBindable boundItem in m_boundItems)
        {
            boundItem.Value = value;
        }
    }

    public static PropertyBindable GetProperty(object obj, Type type, string propertyName)
    {
        // Normalizes the type to the property's declaring type, so lookups and Remove use the same
        // registry key for a property however the caller named the type.
        type = GetType(obj, propertyName, type);
        if (propertyName == ResourceStrings.Get(28031) && typeof(ConfigurationNode).IsAssignableFrom(type))
        {
            return GetNameProperty(obj as IConfigurationNode, ConfigurationView.Hardware);
        }
        // For the second name, obj is passed as a node; GetNameProperty picks the point wrapper when
        // the node is an IPoint.
        if (propertyName == ResourceStrings.Get(27924) && typeof(ConfigurationNode).IsAssignableFrom(type))
        {
            return GetNameProperty(obj as IConfigurationNode, ConfigurationView.Machinery);
        }
        return GetGenericProperty(obj, type, propertyName);
    }

    public abstract void AddDependency(BindInfo info);

    public abstract void RemoveDependency(BindInfo info);

    public abstract void AddChildProperty(PropertyBindable property, string propertyName);

    public abstract void RemoveChildProperty(string propertyName, string childPropertyName);

    public abstract PropertyBindable GetChildProperty(string propertyName, string childPropertyName);

    public static void PulseAllProperties(object relatedObject)
    {
        if (m_allProperties.TryGetValue(relatedObject, out var value))
        {
            foreach (PropertyBindableProperty item in value.SelectMany(p => p.Value.Values))
            {
                item.PulseValueChanged();
            }
        }
        if (relatedObject is IConfigurationNode configurationNode && m_nameProperties.TryGetValue(configurationNode, out var value2))
        {
            value2.PulseValueChanged();
        }
    }

    public static void Remove(PropertyBindable property)
    {
        Remove(property.Object, property.ObjectType, property.PropertyName);
    }

    public static void Remove(object obj, Type type, string propertyName)
    {
        type = GetType(obj, propertyName, type);
        if (m_allProperties.ContainsKey(obj) && m_allProperties[obj].ContainsKey(type) && m_allProperties[obj][type].ContainsKey(propertyName))
        {
            m_allProperties[obj][type].Remove(propertyName);
            if (m_allProperties[obj][type].Count == 0)
            {
                m_allProperties[obj].Remove(type);
                // Empty inner dictionaries are pruned level by level, so the registry keeps no
                // entry for an object without wrappers.
                if (m_allProperties[obj].Count == 0)
                {
                    m_allProperties.Remove(obj);
                }
            }
        }
    }

    public static void ClearAllProperties()
    {
        m_allProperties.Clear();
    }

    protected abstract void OnValueChanged(IBindable sender, BindableValueChangedArgs args);

    internal static NamePropertyBindable GetNameProperty(IConfigurationNode configurationNode, ConfigurationView configurationView)
    {
        if (!m_nameProperties.TryGetValue(configurationNode, out var value))
        {
            // The cache is keyed by node only, so the first request decides the wrapper class; a
            // later call with another view returns the wrapper already stored.
            if (object.Equals(configurationView, ConfigurationView.Machinery) && configurationNode is IPoint)
            {
                value = new PointNamePropertyBindable((IPoint)configurationNode);
            }
            else
            {
                value = new NamePropertyBindable(configurationNode);
            }
            m_nameProperties.Add(configurationNode, value);
        }
        return value;
    }

    internal static PropertyBindableProperty GetGenericProperty(object obj, Type type, string propertyName)
    {
        // Each missing level of the nested registry is created on demand, so a repeated call with
        // the same object, type and name returns the same instance.
        if (!m_allProperties.TryGetValue(obj, out var value))
        {
            value = new Dictionary<Type, Dictionary<string, PropertyBindableProperty>>();
            m_allProperties.Add(obj, value);
        }
        if (!value.TryGetValue(type, out var value2))
        {
            value2 = new Dictionary<string, PropertyBindableProperty>();
            value.Add(type, value2);
        }
        if (!value2.TryGetValue(propertyName, out var value3))
        {
            value3 = new PropertyBindableProperty(obj, propertyName, type);
            value2.Add(propertyName, value3);
        }
        return value3;
    }

    private static Type GetType(object obj, string propertyName, Type type)
    {
        PropertyInfo propertyInfo = null;
        try
        {
            propertyInfo = TypeExtension.GetPropertyInfo(type, propertyName);
        }
        catch (AmbiguousMatchException)
        {
            // When the name is ambiguous, the first property of that name on the runtime type of
            // obj wins; First throws InvalidOperationException if the search finds none.
            propertyInfo = obj.GetType().FindMembers(MemberTypes.Property, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, delegate(MemberInfo info, object filterObj)
            {
                return info.Name == propertyName;
            }, null).First() as PropertyInfo;
        }
        if (propertyInfo != null)
        {
            // Example: a property declared on base class B but requested with derived type D
            // yields B, so both requests share one registry entry.
            return propertyInfo.DeclaringType;
        }
        return type;
    }
}
