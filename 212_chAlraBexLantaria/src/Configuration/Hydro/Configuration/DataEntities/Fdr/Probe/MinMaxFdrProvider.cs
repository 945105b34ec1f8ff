/*
 * Gap range strategies that copy their limits from another entity. The average gap and pole gap
 * computers ask the owning probe for its rotor data entities and return the full display bounds of
 * the single rotor signature entity among them. The rotor shape computer reads its limits from its
 * typed source entity and always starts the range at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using X = ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Probe;
using HXX = ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Probe
{
    /// <summary>
    /// A <see cref="IFdrComputer"/> implementation for the mean gap data entity.
    /// </summary>
    internal class AverageGapFdrComputer : IFdrComputer
    {
        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
        {
            // The hard cast throws InvalidCastException for any entity that is not a
            // HydroScalarDataEntity.
            return RetrieveRotorShape((HydroScalarDataEntity)dataEntity).MaxFullDisplayValue;
        }

        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
        {
            // The minimum is the signature's own minimum, not zero, so the average gap keeps the
            // signature's full range.
            return RetrieveRotorShape((HydroScalarDataEntity)dataEntity).MinFullDisplayValue;
        }
        
        private static HydroRotorDataEntity RetrieveRotorShape(HydroScalarDataEntity hydroRotorDataEntity)
        {
            // A hard cast, unlike the pole variant, so a non-probe parent throws
            // InvalidCastException and not an ArgumentException.
            var parent = (IHydroProbe)hydroRotorDataEntity.Parent;
            Dictionary<Guid, HydroRotorDataEntity> hydroRotorDataEntities = new Dictionary<Guid, HydroRotorDataEntity>();
            parent.GetEntities(hydroRotorDataEntities);
            // Single throws when the probe has no rotor signature entity or has more than one, so
            // each probe needs exactly one.
            return hydroRotorDataEntities.Select(d => d.Value).Single(d =>
                d.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId);
        }
    }

    /// <summary>
    /// A <see cref="IFdrComputer"/> implementation for the pole n gap data entity.
    /// </summary>
    internal class PoleNGapFdrComputer : IFdrComputer
    {
        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
        {
            return RetrieveRotorShape((HydroPoleDataEntity)dataEntity).MaxFullDisplayValue;
        }

        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
        {
            return RetrieveRotorShape((HydroPoleDataEntity)dataEntity).MinFullDisplayValue;
        }

        private static HydroRotorDataEntity RetrieveRotorShape(HydroPoleDataEntity hydroPoleDataEntity)
        {
            // This check turns a missing or non-probe parent into a named ArgumentException.
            var parent = hydroPoleDataEntity.Parent as IHydroProbe;
            if (parent != null)
            {
                Dictionary<Guid, HydroRotorDataEntity> hydroEntities = new Dictionary<Guid, HydroRotorDataEntity>();
                parent.GetEntities(hydroEntities);
                // Has the same exactly-one requirement on the rotor signature entity as the
                // average gap lookup.
                return hydroEntities.Select(d => d.Value).Single(d =>
                    d.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId);
            }

            throw new ArgumentException("Pole gap values entities must have a Pole as parent", "hydroPoleDataEntity");
        }
    }

    /// <summary>
    /// A <see cref="IFdrComputer"/> implementation for the rotor shape signature data entity.
    /// </summary>
    internal class RotorShapeFdrComputer : IFdrComputer
    {
        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
        {
            var pb = (HydroRotorShapeDataEntity)dataEntity;
            if (pb.TypedSourceDataEntity == null)
            {
                // With no source entity there is no range, and null is returned, matching the
                // resolver's result for an unmapped measurement.
                return null;
            }
            return pb.TypedSourceDataEntity.MaxFullDisplayValue;
        }

        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
        {
            var pb = (HydroRotorShapeDataEntity)dataEntity;
            if (pb.TypedSourceDataEntity == null)
            {
                return null;
            }

            // Only the unit of the source's minimum is used. The value is reset to zero, so the
            // shape range runs from zero to the source's maximum.
            return new PhysicalValue(0, pb.TypedSourceDataEntity.MinFullDisplayValue.Unit, true);
        }
    }
}
