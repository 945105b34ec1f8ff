/*
 * Gives a probe-level rotor entity the full-display range of the single rotor shape entity owned
 * by the same probe. Each compute method checks that it received a HydroRotorDataEntity, asks
 * RetrieveRotorShape for the shape, and returns that shape's maximum or minimum value unchanged.
 */
namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Probe;

/// <summary>
/// Class providing way to calculate FDR based on a pole.
/// </summary>
internal class RotorSignatureFdrComputer : IFdrComputer
{
    /// <inheritdoc />
    public PhysicalValue? ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
    {
        // Any other entity type throws instead of returning null.
        if (dataEntity is not HydroRotorDataEntity hydroRotorDataEntity)
        {
            throw new InvalidOperationException($"Calling {nameof(this.ComputeDefaultMaxFdr)} with a data entity that is not a {nameof(HydroRotorDataEntity)}.");
        }

        HydroRotorShapeDataEntity? rotorShapeDataEntity = RetrieveRotorShape(hydroRotorDataEntity);
        return rotorShapeDataEntity.MaxFullDisplayValue;
    }
    
    /// <inheritdoc />
    public PhysicalValue? ComputeDefaultMinFdr(HydroDataEntity dataEntity)
    {
        if (dataEntity is not HydroRotorDataEntity hydroRotorDataEntity)
        {
            throw new InvalidOperationException($"Calling {nameof(this.ComputeDefaultMinFdr)} with a data entity that is not a {nameof(HydroRotorDataEntity)}.");
        }

        HydroRotorShapeDataEntity? rotorShapeDataEntity = RetrieveRotorShape(hydroRotorDataEntity);
        return rotorShapeDataEntity.MinFullDisplayValue;
    }

    private static HydroRotorShapeDataEntity RetrieveRotorShape(HydroRotorDataEntity hydroRotorDataEntity)
    {
        // The parent must be an IHydroProbe, or the cast throws.
        var probe = (IHydroProbe)hydroRotorDataEntity.Parent!;
        var rotorShapes = new Dictionary<Guid, HydroRotorShapeDataEntity>();
        probe.GetEntities(rotorShapes);
        // Single throws when the probe yields no rotor shape or more than one, so each probe must
        // own exactly one.
        return rotorShapes.Select(d => d.Value).Single();
    }
}
