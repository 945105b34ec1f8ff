/*
 * Gives the fixed default range of 0 to 100 percent to every data entity.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr;

namespace ch.AlraBex.Lantaria.Configuration.DataEntities.Fdr.Flux;

public class TotalHarmonicDistortionFdrComputer : IFdrComputer
{
    public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
    {
        // The dataEntity argument is not read by either method, so null or any entity gives the
        // same result.
        return new PhysicalValue(100, SystemUnitsProvider.Units.Percent, true);
    }

    public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
    {
        return new PhysicalValue(0, SystemUnitsProvider.Units.Percent, true);
    }
}
