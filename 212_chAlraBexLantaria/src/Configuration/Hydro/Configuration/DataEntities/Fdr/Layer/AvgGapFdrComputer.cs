/*
 * Computes the default maximum and minimum full-display values for a layer-level data entity from
 * its sub entities. RetrieveSubEntities gathers the active scalar entities of every probe in the
 * parent layer, and each compute method takes the largest maximum or smallest minimum over those
 * carrying the average-gap measurement identifier. The result is null when the entity has no
 * physical quantity or any active sub entity uses another units group.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Layer;

/// <summary>
/// Class providing way to calculate FDR based on sub entities.
/// </summary>
internal class AvgGapFdrComputer : IFdrComputer
{
    /// <inheritdoc />
    public PhysicalValue? ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
    {
        ExceptionHelper.ThrowIfNull(dataEntity, nameof(dataEntity));

        IEnumerable<HydroScalarDataEntity> subEntities = RetrieveSubEntities(dataEntity);
        // The units check covers all active sub entities, not only average-gap ones. With no sub
        // entities All returns true, and Max over an empty sequence of nullable values gives null.
        if (dataEntity.PhysicalQuantity is null || !subEntities.All(e => e.PhysicalQuantity is not null && e.PhysicalQuantity.UnitsGroup.Equals(dataEntity.PhysicalQuantity.UnitsGroup)))
        {
            return null;
        }

        return subEntities.Where(e => e.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeAverageGapMeasurementId).Max(m => m.MaxFullDisplayValue);
    }

    /// <inheritdoc />
    public PhysicalValue? ComputeDefaultMinFdr(HydroDataEntity dataEntity)
    {
        ExceptionHelper.ThrowIfNull(dataEntity, nameof(dataEntity));
        IEnumerable<HydroScalarDataEntity> subEntities = RetrieveSubEntities(dataEntity);
        if (dataEntity.PhysicalQuantity is null || !subEntities.All(e => e.PhysicalQuantity is not null && e.PhysicalQuantity.UnitsGroup.Equals(dataEntity.PhysicalQuantity.UnitsGroup)))
        {
            return null;
        }

        return subEntities.Where(e => e.MeasurementIdentifier == HydroGlobalProvider.DataEntityProbeAverageGapMeasurementId).Min(m => m.MinFullDisplayValue);
    }

    private static IEnumerable<HydroScalarDataEntity> RetrieveSubEntities(HydroDataEntity dataEntity)
    {
        // The parent must be an IHydroLayer, or the cast throws. Each probe adds its entities into
        // one shared dictionary keyed by Guid.
        var hydroLayer = (IHydroLayer)dataEntity.Parent!;
        var dataEntities = new Dictionary<Guid, HydroScalarDataEntity>();
        foreach (IHydroProbe hydroProbe in hydroLayer.Probes)
        {
            hydroProbe.GetEntities(dataEntities);
        }

        // Inactive entities are filtered out before both the units check and the aggregation.
        return dataEntities.Values.Where(e => e.IsActive);
    }
}
