namespace ch.AlraBex.Lantaria.Settings;

/// <summary>
/// Interface to be implemented by all settings implementations.
/// </summary>
public interface ILantariaSettings
{
    /// <summary>
    ///     Reloads the settings from persistent storage.
    /// </summary>
    void Reload();

    /// <summary>
    /// Persists the changes.
    /// </summary>
    void Save();

    /// <summary>
    /// Resets persistent storage to default values.
    /// </summary>
    void Reset();
}
