/*
 * Rejects a dynamic input channel whose signal transmission mode is Voltage while its signal
 * origin is RawBusN or RawBus16PlusN. Every other combination passes.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

class DynamicInputChannelSignalOriginValidator : ConfigurationValidatorBase<XmcDynamicInputChannel, SignalTransmissionMode>
{
    public override bool IsValid( XmcDynamicInputChannel validable, Func<XmcDynamicInputChannel, SignalTransmissionMode> propertyGetter,
            IConfigurationValidationSession validationSession )
    {
        // The expression is false only when both negated parts are false: Voltage with RawBusN
        // fails, while Current with RawBusN passes.
        return !( validable.SignalTransmissionMode == SignalTransmissionMode.Voltage )
               || !( validable.SignalOrigin == XmcDynamicInputChannelSignalOrigin.RawBusN
                     || validable.SignalOrigin == XmcDynamicInputChannelSignalOrigin.RawBus16PlusN );
    }
}
