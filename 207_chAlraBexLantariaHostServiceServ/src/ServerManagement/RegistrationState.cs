namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement;

/// <summary>
///     Possible states for server notifications.
/// </summary>
//FGC: Category=Begin
public enum RegistrationState
{
    /// <summary>
    ///     Notification for an added server.
    /// </summary>
    Added,

    /// <summary>
    ///     Notification for the changed server.
    /// </summary>
    Changed,

    /// <summary>
    ///     Notification for the removed server.
    /// </summary>
    Removed
}
//FGC: Category=End
