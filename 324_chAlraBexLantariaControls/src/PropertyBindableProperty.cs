/*
 * Bindable wrapper for an ordinary property found by reflection on a given object. Writes from
 * bound items or from the Value setter go through OnValueChanged. It sets the property and
 * re-reads it, and only on a real change raises BindingHelper's change pulse and updates bound
 * items. Dependent bindings registered with AddDependency are pulsed along with this property, and
 * are unbound and rebound around a change. Cached child properties whose parent value no longer
 * points to the child's object are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls;

internal class PropertyBindableProperty : PropertyBindable
{
    private const char SEPARATOR = '@';

    private readonly PropertyInfo m_propertyInfo;
    private readonly object m_object;
    private readonly string m_propertyName;
    private readonly Type m_type;
    private readonly List<BindInfo> m_dependencies;

    /// <summary>
    /// Keys join a parent property name and a child property name around the '@' separator;
    /// CheckChildProperties takes the text before the first '@' as the parent name.
    /// </summary>
    private readonly Dictionary<string, PropertyBindable> m_childProperties;

    public override object Object => m_object;

    public override string PropertyName => m_propertyName;

    public override Type ObjectType => m_type;

    public override Type PropertyType => m_propertyInfo.PropertyType;

    public override object Value
    {
        get
        {
            return m_propertyInfo.GetValue(m_object, null);
        }
        set
        {
            // Routing the setter through OnValueChanged gives programmatic writes the same
            // comparison and notification as changes from bound items.
            OnValueChanged(null, new BindableValueChangedArgs(value));
        }
    }

    public PropertyBindableProperty(object obj, string propertyName, Type type)
    {
        try
        {
            m_propertyInfo = TypeExtension.GetPropertyInfo(type, propertyName);
        }
        catch (AmbiguousMatchException)
        {
            MemberInfo[] array = obj.GetType().FindMembers(MemberTypes.Property, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, delegate (MemberInfo info, object filterObj)
            {
                return info.Name == propertyName;
            }, null);
            m_propertyInfo = array.First() as PropertyInfo;
        }
        // Reached when the lookup yields no property; an ambiguous name that finds nothing throws
        // InvalidOperationException from First before this point.
        if (m_propertyInfo == null)
        {
            throw new ArgumentException(string.Format(ResourceStrings.Get(27950), propertyName));
        }
        // The stored type is the declaring type, not the type passed in, which matches the key
        // that PropertyBindable's registry uses.
        m_type = m_propertyInfo.DeclaringType;
        m_object = obj;
        m_propertyName = propertyName;
        m_dependencies = new List<BindInfo>();
        m_childProperties = new Dictionary<string, PropertyBindable>();
    }

    /// <summary>
    /// Uses the runtime type of obj, so obj must not be null here.
    /// </summary>
    public PropertyBindableProperty(object obj, string propertyName)
        : this(obj, propertyName, obj.GetType())
    {
    }

    public override void PulseValueChanged()
    {
        base.PulseValueChanged();
        foreach (BindInfo dependency in m_dependencies)
        {
            global::ch.AlraBex.Lantaria.Controls.Binding.Binder.Pulse(dependency.Object, dependency.PropertyName);
        }
    }

    public override void AddDependency(BindInfo info)
    {
        m_dependencies.Add(info);
    }

    public override void RemoveDependency(BindInfo info)
    {
        if (m_dependencies.Contains(info))
        {
            m_dependencies.Remove(info);
        }
    }

    public override void AddChildProperty(PropertyBindable property, string propertyName)
    {
        string key = string.Format(ResourceStrings.Get(27779), propertyName, '@', property.PropertyName);
        if (!m_childProperties.ContainsKey(key))
        {
            m_childProperties.Add(key, property);
        }
    }

    public override void RemoveChildProperty(string propertyName, string childPropertyName)
    {
        string key = string.Format(ResourceStrings.Get(27826), propertyName, '@', childPropertyName);
        RemoveChildProperty(key);
    }

    public override PropertyBindable GetChildProperty(string propertyName, string childPropertyName)
    {
        string key = string.Format(ResourceStrings.Get(27724), propertyName, '@', childPropertyName);
        if (m_childProperties.ContainsKey(key))
        {
            return m_childProperties[key];
        }
        return null;
    }

    public override bool Equals(object obj)
    {
        if (obj is PropertyBindableProperty other && other.Object.Equals(Object))
        {
            // Equality needs the same object and property name; the declaring type is not
            // compared.
            return other.PropertyName.Equals(PropertyName);
        }
        return false;
    }

    public override int GetHashCode()
    {
        return m_object.GetHashCode() ^ m_propertyName.GetHashCode() ^ m_type.GetHashCode();
    }

    protected override void OnValueChanged(IBindable sender, BindableValueChangedArgs args)
    {
        object oldValue = Value;
        object value = args.Value;
        if (object.Equals(value, oldValue))
        {
            return;
        }
        m_propertyInfo.SetValue(m_object, value, null);
        // The setter may store something other than what was passed, so the comparison is repeated
        // on the value actually read back.
        value = Value;
        if (object.Equals(value, oldValue))
        {
            return;
        }
        BindingHelper.PulseBindingChanged(m_object, PropertyName, oldValue, value);
        NotifyBoundItems(value);
        if (m_dependencies.Count > 0)
        {
            // Iterates over a copy, so both loops see the same set even if Unbind or Bind changes
            // m_dependencies.
            BindInfo[] array = new BindInfo[m_dependencies.Count];
            m_dependencies.CopyTo(array, 0);
            BindInfo[] array2 = array;
            foreach (BindInfo dependency in array2)
            {
                global::ch.AlraBex.Lantaria.Controls.Binding.Binder.Unbind(dependency.Object, dependency.PropertyName, dependency.Type, dependency.Target);
            }
            // Runs between unbinding and rebinding, so stale child properties are removed before
            // dependents rebind against the new value.
            CheckChildProperties();
            array2 = array;
            foreach (BindInfo dependency in array2)
            {
                global::ch.AlraBex.Lantaria.Controls.Binding.Binder.Bind(dependency.Object, dependency.PropertyName, dependency.Type, dependency.Target, dependency.IsReadOnly);
            }
        }
        else
        {
            CheckChildProperties();
        }
    }

    private void CheckChildProperties()
    {
        // Keys are collected first because removing from a Dictionary while enumerating it throws
        // InvalidOperationException.
        List<string> list = new List<string>();
        foreach (KeyValuePair<string, PropertyBindable> childProperty in m_childProperties)
        {
            string[] array = childProperty.Key.Split(new char[1] { '@' });
            if (!IsChildPropertyValid(array[0], childProperty.Value))
            {
                list.Add(childProperty.Key);
            }
        }
        foreach (string item in list)
        {
            RemoveChildProperty(item);
        }
    }

    private bool IsChildPropertyValid(string propertyName, PropertyBindable childProperty)
    {
        PropertyInfo property = m_type.GetProperty(propertyName);
        // Compares by reference: if property P changed from object m1 to m2, a child wrapped
        // around m1 fails this check and its key is removed.
        if (property != null && property.GetValue(m_object, null) == childProperty.Object)
        {
            return true;
        }
        return false;
    }

    private void RemoveChildProperty(string key)
    {
        if (m_childProperties.ContainsKey(key))
        {
            m_childProperties.Remove(key);
        }
    }
}
