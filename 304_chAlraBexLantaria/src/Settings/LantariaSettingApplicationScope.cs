namespace ch.AlraBex.Lantaria.Settings;

/// <summary>
/// Specifies the applications a setting applies to.
/// </summary>
public enum LantariaSettingApplicationScope
{
    /// <summary>
    /// The settings effects all applications.
    /// </summary>
    AllApplications = 0,

    /// <summary>
    /// The settings effects only the current application.
    /// </summary>
    CurrentApplication = 1,

    /// <summary>
    /// The setting effects only client applications, but not the current
    /// application. Useful for the live settings that the current application is
    /// offering to all client.
    /// </summary>
    ClientApplications = 2
}
