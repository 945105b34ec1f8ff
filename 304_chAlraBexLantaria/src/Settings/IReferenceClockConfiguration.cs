using System;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Settings;

/// <summary>
/// Interface that defines a record for reference clock configurations.
/// </summary>
public interface IReferenceClockConfiguration : IDefinedObject
{
    /// <summary>
    /// Event raised when the reference clock is changed.
    /// </summary>
    event EventHandler<ReferenceClockSettings, EventArgs<string[]>> ReferenceClockChanged;

    /// <summary>
    /// Event raised whenever one of the reference clock settings change.
    /// </summary>
    event Action<ReferenceClockSettings> ReferenceClockSettingsChanged;

    /// <summary>
    /// Gets the ReferenceClockSettings object that defines the behvior for the reference clock.
    /// </summary>
    ReferenceClockSettings ReferenceClockSettings { get; }

    /// <summary>
    /// Initializes the reference clock.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Records and publishes a new configuration to be used as the reference clock.
    /// </summary>
    /// <param name="referenceClockSettings">The object defining the reference clock configuration.</param>
    void RecordAndPublishChanges(ReferenceClockSettings referenceClockSettings);
}
