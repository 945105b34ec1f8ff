using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

/// <summary>
/// Data entity identified by a measurement output number.
/// </summary>
[SuppressMessage("ReSharper", "CheckNamespace")]
public interface INumberedStaticDataEntity
{
    /// <summary>
    /// Gets or sets the measurement output number.
    /// </summary>
    /// <remarks>
    /// Depends on the type of measurement (different evaluation types can be available).
    /// </remarks>
    ushort MeasurementOutputNumber { get; set; }
}
