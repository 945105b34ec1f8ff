namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents information about a core component that is passed during startup.
/// </summary>
public interface ICoreComponentStartInformation
{
    #region Properties

    /// <summary>
    /// Gets the name of the server instance.
    /// </summary>
    string ServerInstanceName { get; }

    #endregion
}
