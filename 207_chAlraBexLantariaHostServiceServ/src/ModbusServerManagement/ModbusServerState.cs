namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;

/// <summary>
///     Possible states of a Modbus server.
/// </summary>
//FGC: Category=Begin
public enum ModbusServerState
{
    /// <summary>
    ///     Server's state is unknown.
    /// </summary>
    Unknown = -1,

    /// <summary>
    ///     Not found server state.
    /// </summary>
    NotFound = 0,

    /// <summary>
    ///     Server is stopped.
    /// </summary>
    Stopped = 1,

    /// <summary>
    ///     Server is being started.
    /// </summary>
    Starting = 2,

    /// <summary>
    ///     Server is being stopped.
    /// </summary>
    Stopping = 3,

    /// <summary>
    ///     Server is started.
    /// </summary>
    Started = 4,
    Paused = 5
}
