/*
 * Two fixed range strategies. One returns a zero value in the length reference unit for both
 * bounds. The other spans from zero up to the nominal airgap of the entity's Hydro processing
 * block.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr
{
    /// <summary>
    /// A no op <see cref="IFdrComputer"/> instance.
    /// </summary>
    internal class NoFdrComputer : IFdrComputer
    {
        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
        {
            return new PhysicalValue(0, SystemUnitsProvider.UnitsGroups.Length.ReferenceUnit, true);
        }

        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
        {
            return new PhysicalValue(0, SystemUnitsProvider.UnitsGroups.Length.ReferenceUnit, true);
        }
    }

    /// <summary>
    /// A nominal gap <see cref="IFdrComputer"/> instance.
    /// </summary>
    internal class NominalGapFdrComputer : IFdrComputer
    {
        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
        {
            var pb = dataEntity.ProcessingBlock as HydroProcessingBlockBase;
            // The "as" cast also gives null when ProcessingBlock itself is null, so both cases end
            // in the same ArgumentException.
            if (pb == null)
            {
                throw new ArgumentException("Processing block must be one of type HydroProcessingBlockBase");
            }

            return pb.NominalAirgap;
        }

        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
        {
            var pb = dataEntity.ProcessingBlock as HydroProcessingBlockBase;
            if (pb == null)
            {
                throw new ArgumentException("Processing block must be one of type HydroProcessingBlockBase");
            }

            // The zero uses the airgap's own unit, so both bounds match: a 20 mm nominal airgap
            // gives a range of 0 mm to 20 mm.
            return new PhysicalValue(0, pb.NominalAirgap.Unit, true);
        }
    }
}
