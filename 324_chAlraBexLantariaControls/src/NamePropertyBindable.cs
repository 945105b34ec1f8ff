/*
 * Exposes the Name of one configuration node as a bindable property. Reading Value returns the
 * node's name. A change raised by a bound item is type-checked, written to the node, pushed to
 * every bound item and announced through BindingHelper. PropertyBindable.GetNameProperty creates
 * and caches one instance per node. Dependencies and child properties are not supported, so those
 * members throw NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls;

internal class NamePropertyBindable : PropertyBindable
{
    public const string PROPERTY_NAME = "Name";

    /// <summary>
    /// Set once by the constructor and never null; Object, Value, Equals and GetHashCode all read
    /// it.
    /// </summary>
    private readonly IConfigurationNode m_configurationNode;

    public override object Object => m_configurationNode;

    public override string PropertyName => ResourceStrings.Get(27718);

    public override Type ObjectType => typeof(IConfigurationNode);

    public override Type PropertyType => typeof(string);

    public override object Value
    {
        get
        {
            return m_configurationNode.Name;
        }
        set
        {
            m_configurationNode.Name = (string)value;
        }
    }

    public NamePropertyBindable(IConfigurationNode configurationNode)
    {
        if (configurationNode == null)
        {
            throw new ArgumentNullException(ResourceStrings.Get(27741));
        }
        m_configurationNode = configurationNode;
    }

    protected override void OnValueChanged(IBindable sender, BindableValueChangedArgs args)
    {
        // Only strings or null are accepted; for example, an int value throws ArgumentException
        // before the node is touched.
        if (args.Value != null && !(args.Value is string))
        {
            throw new ArgumentException(string.Format(ResourceStrings.Get(27759), ResourceStrings.Get(27683)));
        }
        string name = m_configurationNode.Name;
        string text = (string)args.Value;

        // Equal names end the call with no notification: null to null or "A" to "A" return here,
        // while "A" to null or null to "B" go on.
        if ((name == null && text == null) || (name != null && name.Equals(text)))
        {
            return;
        }
        m_configurationNode.Name = text;
        // Re-reading the name sends bound items whatever the node actually stored, should its
        // setter change the value.
        text = m_configurationNode.Name;
        NotifyBoundItems(text);
        BindingHelper.PulseBindingChanged(m_configurationNode, ResourceStrings.Get(27683), name, text);
    }

    public override void AddDependency(BindInfo info)
    {
        throw new NotSupportedException();
    }

    public override void RemoveDependency(BindInfo info)
    {
        throw new NotSupportedException();
    }

    public override void AddChildProperty(PropertyBindable property, string propertyName)
    {
        throw new NotSupportedException();
    }

    public override void RemoveChildProperty(string propertyName, string childPropertyName)
    {
        throw new NotSupportedException();
    }

    public override PropertyBindable GetChildProperty(string propertyName, string childPropertyName)
    {
        throw new NotSupportedException();
    }

    public override bool Equals(object obj)
    {
        // Two wrappers are equal when they wrap equal nodes, which matches GetHashCode, since it
        // also uses only the node.
        if (obj is NamePropertyBindable other && other.Object.Equals(Object))
        {
            return true;
        }
        return false;
    }

    public override int GetHashCode()
    {
        return m_configurationNode.GetHashCode();
    }
}
