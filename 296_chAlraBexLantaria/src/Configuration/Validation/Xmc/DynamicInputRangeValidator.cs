/*
 * Checks the Range of a dynamic input channel against fixed value sets, chosen by the channel's
 * signal transmission mode and its coupling. The range goes through ConvertToReference before its
 * value is read. A missing range passes. A mode other than Current or Voltage throws, and so does
 * any node that is not an XmcDynamicInputChannel.
 */
using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class DynamicInputRangeValidator : Validator
{
    public DynamicInputRangeValidator() { }

    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        if ( configurationNode is XmcDynamicInputChannel )
        {
            XmcDynamicInputChannel dynSigOrigin = configurationNode as XmcDynamicInputChannel;
            // With no range set there is nothing to check, so the method falls through to true.
            if ( dynSigOrigin.Range != null )
            {
                // The literals below are compared with the value returned after
                // ConvertToReference, not with the Range object itself.
                float value = dynSigOrigin.Range.ConvertToReference().Value;
                if ( dynSigOrigin.SignalTransmissionMode == SignalTransmissionMode.Current )
                {
                    if ( ( value != 10.0 )
                         && ( value != 5.0 )
                         && ( dynSigOrigin.Coupling == DynamicInputChannelCoupling.AC )
                         && ( value != 2.5 )
                         && ( value != 1.0 )
                         && ( value != 0.5 )
                         && ( value != 0.25 )
                         && ( value != 0.1 ) )
                    {
                        return false;
                    }
                }
                else if ( dynSigOrigin.SignalTransmissionMode == SignalTransmissionMode.Voltage )
                {
                    if ( ( value != 0.1 )
                         && ( value != 0.05 )
                         && ( dynSigOrigin.Coupling == DynamicInputChannelCoupling.AC )
                         && ( value != 0.025 )
                         && ( value != 0.01 )
                         && ( value != 0.005 )
                         && ( value != 0.0025 )
                         && ( value != 0.001 ) )
                    {
                        return false;
                    }
                }
                else
                {
                    // Only Current and Voltage have value sets. Any other mode is treated as a
                    // caller error rather than as an invalid configuration.
                    throw new ArgumentException( _Sources.Networks.Xmc.RES_XMC.EFDLMRHHWTHYSERJVIXITETRY );
                }
            }
        }
        else
        {
            // Applied to a node of another type, the validator throws instead of returning false.
            throw new ArgumentException( _Sources.Networks.Xmc.RES_XMC.EFDLMRHHWTJQIEKMFTCGEALZKPZFY );
        }

        return true;
    }
}
