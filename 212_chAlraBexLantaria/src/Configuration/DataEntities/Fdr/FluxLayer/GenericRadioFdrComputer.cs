/*
 * Gives fixed, unitless default bounds of -1 and 1.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr;

namespace ch.AlraBex.Lantaria.Configuration.DataEntities.Fdr.FluxLayer;

public class GenericRadioFdrComputer : IFdrComputer
{
    public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
    {
        // Neither method reads dataEntity, so every entity, including null, gets the same pair of
        // values.
        return new PhysicalValue(1, SystemUnitsProvider.Units.NoUnit, true);
    }

    public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
    {
        return new PhysicalValue(-1, SystemUnitsProvider.Units.NoUnit, true);
    }
}
