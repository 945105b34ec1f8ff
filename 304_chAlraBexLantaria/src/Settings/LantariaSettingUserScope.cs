namespace ch.AlraBex.Lantaria.Settings;

/// <summary>
///     Specifies the scope of the setting.
/// </summary>
public enum LantariaSettingUserScope
{
    /// <summary>
    ///     The setting is shared for all users on the machine.
    /// </summary>
    AllUsers = 0,

    /// <summary>
    ///     The setting is only for the current user.
    /// </summary>
    CurrentUser = 1
}
