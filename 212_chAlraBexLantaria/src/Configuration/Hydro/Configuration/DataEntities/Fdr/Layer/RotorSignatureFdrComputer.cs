/*
 * Computes the default maximum and minimum full-display values for a layer-level rotor-signature
 * entity from the pole entities of the layer's probes. RetrieveSubEntities collects the active
 * pole entities of every probe in the parent layer. Each compute method then aggregates over those
 * with the minimum-gap measurement identifier, taking the largest maximum or the smallest minimum.
 * The result is null when the entity has no physical quantity or any active pole entity uses a
 * different units group.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Layer;

/// <summary>
/// Class providing way to calculate FDR based on sub entities.
/// </summary>
internal class RotorSignatureFdrComputer : IFdrComputer
{
    /// <inheritdoc />
    public PhysicalValue? ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
    {
        ExceptionHelper.ThrowIfNull(dataEntity, nameof(dataEntity));

        IEnumerable<HydroPoleDataEntity> subEntities = RetrieveSubEntities(dataEntity);
        // The units check spans every active pole entity, including those without the minimum-gap
        // identifier. An empty set passes All and makes Max yield null.
        if (dataEntity.PhysicalQuantity is null || !subEntities.All(e => e.PhysicalQuantity is not null && e.PhysicalQuantity.UnitsGroup.Equals(dataEntity.PhysicalQuantity.UnitsGroup)))
        {
            return null;
        }

        return subEntities.Where(e => e.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeMinimumGapMeasurementId).Max(m => m.MaxFullDisplayValue);
    }

    /// <inheritdoc />
    public PhysicalValue? ComputeDefaultMinFdr(HydroDataEntity dataEntity)
    {
        ExceptionHelper.ThrowIfNull(dataEntity, nameof(dataEntity));
        IEnumerable<HydroPoleDataEntity> subEntities = RetrieveSubEntities(dataEntity);
        if (dataEntity.PhysicalQuantity is null || !subEntities.All(e => e.PhysicalQuantity is not null && e.PhysicalQuantity.UnitsGroup.Equals(dataEntity.PhysicalQuantity.UnitsGroup)))
        {
            return null;
        }

        return subEntities.Where(e => e.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeMinimumGapMeasurementId).Min(m => m.MinFullDisplayValue);
    }

    private static IEnumerable<HydroPoleDataEntity> RetrieveSubEntities(HydroDataEntity dataEntity)
    {
        // Casting Parent to IHydroLayer throws if the entity sits under anything else. All probes
        // fill one dictionary keyed by Guid.
        var hydroLayer = (IHydroLayer)dataEntity.Parent!;
        var dataEntities = new Dictionary<Guid, HydroPoleDataEntity>();
        foreach (IHydroProbe hydroProbe in hydroLayer.Probes)
        {
            hydroProbe.GetEntities(dataEntities);
        }

        // The IsActive filter applies before both the check and the aggregation.
        return dataEntities.Values.Where(e => e.IsActive);
    }
}
