/*
 * Variant of the name wrapper for a point in the machinery view, whose Object and Value refer to
 * the point and its PointName instead of the node's Name. GetNameProperty creates it when a node
 * that is an IPoint is requested for that view.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Controls;

internal class PointNamePropertyBindable : NamePropertyBindable
{
    public const string PROPERTY_POINT_NAME = "PointName";

    private readonly IPoint m_point;

    /// <summary>
    /// The same instance is passed to the base constructor, so the inherited Equals and GetHashCode
    /// still agree with each other.
    /// </summary>
    public override object Object => m_point;

    public override string PropertyName => ResourceStrings.Get(27686);

    public override Type ObjectType => typeof(IConfigurationNode);

    public override Type PropertyType => typeof(string);

    public override object Value
    {
        get
        {
            return m_point.PointName;
        }
        set
        {
            m_point.PointName = (string)value;
        }
    }

    public PointNamePropertyBindable(IPoint point)
        : base(point)
    {
        if (point == null)
        {
            throw new ArgumentNullException(ResourceStrings.Get(27696));
        }
        m_point = point;
    }

    protected override void OnValueChanged(IBindable sender, BindableValueChangedArgs args)
    {
        // Non-string values other than null throw ArgumentException, and equal names return early
        // as in the base class.
        if (args.Value != null && !(args.Value is string))
        {
            throw new ArgumentException(string.Format(ResourceStrings.Get(27702), ResourceStrings.Get(28591)));
        }
        string name = m_point.Name;
        string text = (string)args.Value;

        if ((name == null && text == null) || (name != null && name.Equals(text)))
        {
            return;
        }
        m_point.PointName = text;
        text = m_point.Name;
        NotifyBoundItems(text);
        BindingHelper.PulseBindingChanged(m_point, ResourceStrings.Get(28591), name, text);
    }
}
