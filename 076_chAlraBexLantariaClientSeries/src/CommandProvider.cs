using System;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// This class defines the commands groups
/// </summary>
public static class CommandProvider
{
    /// <summary>
    /// Gets the id of the "Global" commands group.
    /// Consider this command group when you need to execute a command on all registered instruments
    /// </summary>
    public static Guid GlobalCommandGroupId { get; } = new("00000000-0000-0000-0000-000000000001");
}
