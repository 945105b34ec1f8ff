/*
 * Accepts a probe waveform only if the physical quantity read through the given getter is airgap
 * or head. Failures are reported under ProbeWaveformWrongPhysicalQuantity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configuration.Validation;

public class HydroProbeWaveformPhysicalQuantityValidator<TValidable> :
    ConfigurationValidatorBase<TValidable, PhysicalQuantity>
{
    public override Guid DefaultResultMessageId =>
        HydroValidationResultMessageProvider.ProbeWaveformWrongPhysicalQuantity;

    public override bool IsValid(TValidable validable, Func<TValidable, PhysicalQuantity> propertyGetter,
        IConfigurationValidationSession validationSession)
    {
        PhysicalQuantity physicalQuantity = propertyGetter(validable);
        // As in the flux probe validator, the known quantities call Equals, so a null quantity is
        // never dereferenced, and the session is not consulted.
        return SystemUnitsProvider.PhysicalQuantities.Airgap.Equals(physicalQuantity) ||
               SystemUnitsProvider.PhysicalQuantities.Head.Equals(physicalQuantity);
    }
}
