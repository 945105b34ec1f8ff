/*
 * Accepts a flux probe waveform only if the physical quantity read through the given getter is
 * magnetic flux or magnetic flux variation. Failures are reported under
 * FluxProbeWaveformWrongPhysicalQuantity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configuration.Validation;

public class HydroFluxProbeWaveformPhysicalQuantityValidator<TValidable> :
    ConfigurationValidatorBase<TValidable, PhysicalQuantity>
{
    public override Guid DefaultResultMessageId =>
        HydroValidationResultMessageProvider.FluxProbeWaveformWrongPhysicalQuantity;

    public override bool IsValid(TValidable validable, Func<TValidable, PhysicalQuantity> propertyGetter,
        IConfigurationValidationSession validationSession)
    {
        PhysicalQuantity physicalQuantity = propertyGetter(validable);
        // The known quantities call Equals, so a null from the getter is only passed as an
        // argument and never dereferenced. validationSession is not used.
        return SystemUnitsProvider.PhysicalQuantities.MagneticFlux.Equals(physicalQuantity) ||
               SystemUnitsProvider.PhysicalQuantities.MagneticFluxVariation.Equals(physicalQuantity);
    }
}
