namespace ch.AlraBex.Lantaria.Cm.Adapter;

using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

/// <summary>
/// Data wrapper for a band peak or statistic frequency band peak data entity.
/// </summary>
/// <remarks>This is needed for CM specific extension of band peaks and statistic frequency band peaks.</remarks>
public class CmBandDataEntityWrapper
{
    /// <summary>Gets the data entity.</summary>
    /// <value>The data entity.</value>
    public IFrequencyLineDataEntity DataEntity { get; private set; }

    /// <summary>Gets the band start value.</summary>
    /// <value>The band start value.</value>
    public PhysicalValue BandStart { get; private set; }

    /// <summary>Gets the band stop value.</summary>
    /// <value>The band stop value.</value>
    public PhysicalValue BandStop { get; private set; }

    /// <summary>Initializes a new instance of the <see cref="CmBandDataEntityWrapper" /> class.</summary>
    /// <param name="entity">The entity.</param>
    /// <param name="bandStart">The band start value.</param>
    /// <param name="bandStop">The band stop value.</param>
    /// <exception cref="System.ArgumentNullException">
    /// entity
    /// or
    /// bandStart
    /// or
    /// bandStop
    /// </exception>
    public CmBandDataEntityWrapper(IFrequencyLineDataEntity entity, PhysicalValue bandStart, PhysicalValue bandStop)
    {
        // All three arguments are required, so consumers may read DataEntity, BandStart and
        // BandStop without null checks.
        if (entity is null)
        {
            throw new ArgumentNullException(nameof(entity));
        }

        // Equality against null is used here rather than a pattern, so an overloaded == on
        // PhysicalValue, if any, takes part in the check.
        if (bandStart == null)
        {
            throw new ArgumentNullException(nameof(bandStart));
        }

        if (bandStop == null)
        {
            throw new ArgumentNullException(nameof(bandStop));
        }

        // Setters are private and set only here, so the wrapper does not change after
        // construction.
        this.DataEntity = entity;
        this.BandStart = bandStart;
        this.BandStop = bandStop;
    }
}
