/*
 * Checks a high-pass cutoff frequency against the coupling of the block's input channel. AC
 * coupling accepts any cutoff; DC coupling accepts only 0 Hz.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class HighPassCutoffFrequencyValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        // The node must be an XmcDynamicProcessingBlock and the property a PhysicalValue, or these
        // casts throw.
        XmcDynamicProcessingBlock dynamicProcessing = (XmcDynamicProcessingBlock)configurationNode;
        PhysicalValue highPassCutoffFreq = (PhysicalValue)property.GetValue( configurationNode, null );

        if ( highPassCutoffFreq == null || dynamicProcessing.InputChannel == null )
        {
            return true;
        }

        switch ( dynamicProcessing.InputChannel.Coupling )
        {
            case DynamicInputChannelCoupling.AC:
                return true;
            case DynamicInputChannelCoupling.DC:
                return highPassCutoffFreq.Equals( new PhysicalValue( 0f, SystemUnitsProvider.Units.Hertz, true ) );
        }

        // A coupling other than AC or DC is reported by exception.
        throw new NotSupportedException();
    }
}
