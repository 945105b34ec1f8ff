/*
 * Checks a property value against a reference, but only when the node sits on a card of one chosen
 * device type. TryGetDevice finds the type by walking up the hardware view to the XmcCard. On the
 * matching device, the value (optionally passed through the extractor) must equal the reference
 * when the right is OnlyAllowed, and must differ from it when the right is Prohibited.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class FeatureValidator : Validator
{
    public enum Device
    {
        Xmc16,
        Xmv16,
        Xmvs16,
        Unknown
    }

    public enum Right
    {
        OnlyAllowed,
        Prohibited,
    }

    readonly Object             m_reference;
    readonly Device m_device;
    readonly Right             m_right;

    readonly Func<object, Object> m_extractor;

    public FeatureValidator( Device device, Right right, Object reference, Func<object, Object> extractor )
    {
        m_device    = device;
        m_right     = right;
        m_reference = reference;
        m_extractor = extractor;
    }

    public FeatureValidator( Device device, Right right, Object reference ) : this( device, right, reference, null ) { }

    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        Device device;
        if ( TryGetDevice( configurationNode, out device ) )
        {
            // Only the configured device is constrained; every other recognized device passes.
            if (device != m_device)
            {
                return true;
            }

            object value = property.GetValue( configurationNode, null );
            if ( m_extractor != null )
            {
                value = m_extractor( value );
            }

            // Worked case: Prohibited with reference X and value X gives false == true, so the
            // property is invalid. Value Y gives false == false, which is valid.
            return ( m_right == Right.OnlyAllowed ) == AreEquals( m_reference, value );
        }

        throw new NotSupportedException();
    }

    internal static Boolean TryGetDevice( IConfigurationNode node, out Device device )
    {
        if ( node is XmcCard xmcCard )
        {
            DeviceType typeDeviceType = xmcCard.DeviceType;
            if ( typeDeviceType.Equals( XmcGlobalProvider.XmccDeviceType ) )
            {
                device = Device.Xmc16;
                return true;
            }

            if ( typeDeviceType.Equals( XmcGlobalProvider.XmcvDeviceType ) )
            {
                device = Device.Xmv16;
                return true;
            }

            if ( typeDeviceType.Equals( XmcGlobalProvider.XmcvsDeviceType ) )
            {
                device = Device.Xmvs16;
                return true;
            }
        }
        else if ( TryGetDevice( node.GetParent( ConfigurationView.Hardware ), out device ) )
        {
            return true;
        }

        // An XmcCard with an unrecognized device type does not recurse further and ends here as
        // Unknown with false.
        device = Device.Unknown;
        return false;
    }

    static Boolean AreEquals( Object objA, Object objB )
    {
        // Two nulls count as equal; a non-null first argument decides by its own Equals.
        return objA == null ? objB == null : objA.Equals( objB );
    }
}
