namespace ch.AlraBex.Lantaria.TimeDisplay;

/// <summary>
///     Enumeration of the application timestamp timezone.
/// </summary>
public enum TimestampTimeZone
{
    /// <summary>
    ///     The time passed used site time.
    /// </summary>
    SiteTime = 0,

    /// <summary>
    ///     The time passed used the local computer time.
    /// </summary>
    LocalComputerTime = 1,

    /// <summary>
    ///     The time passed used the UTC time.
    /// </summary>
    UtcTime = 2
}
