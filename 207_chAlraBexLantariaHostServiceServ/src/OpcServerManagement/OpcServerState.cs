namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;

/// <summary>
///     Possible states of an OPC server.
/// </summary>
//FGC: Category=Begin
public enum OpcServerState
{
    /// <summary>
    ///     Server's state is unknown.
    /// </summary>
    Unknown = -1,

    /// <summary>
    ///     Server is not published.
    /// </summary>
    Unpublished = 0,

    /// <summary>
    ///     Server is published.
    /// </summary>
    Published = 1
}
