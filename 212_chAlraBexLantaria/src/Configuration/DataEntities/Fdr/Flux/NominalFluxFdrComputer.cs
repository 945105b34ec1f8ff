/*
 * Supplies the default maximum and minimum for a data entity whose processing block is a hydro
 * block: the maximum is that block's nominal magnetic flux, and the minimum is zero in the same
 * unit.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr;
using System;

namespace ch.AlraBex.Lantaria.Configuration.DataEntities.Fdr.Flux;
internal class NominalFluxFdrComputer : IFdrComputer
{
    public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
    {
        if (dataEntity.ProcessingBlock is not HydroProcessingBlockBase hydroProcessing)
        {
            throw new ArgumentException("The processing block of the data entity must be a hydro block");
        }

        return hydroProcessing.NominalMagneticFlux;
    }

    public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
    {
        // Both methods throw ArgumentException for any other kind of block; the pattern match also
        // binds hydroProcessing for use below.
        if (dataEntity.ProcessingBlock is not HydroProcessingBlockBase hydroProcessing)
        {
            throw new ArgumentException("The processing block of the data entity must be a hydro block");
        }

        // Reusing the nominal flux unit keeps the two bounds in one unit: a nominal of 1.2 in some
        // flux unit gives a minimum of 0 in that unit.
        return new PhysicalValue(0, hydroProcessing.NominalMagneticFlux.Unit, true);
    }
}
