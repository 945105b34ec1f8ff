using System;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for accessing the configuration.
/// </summary>
public interface IConfigurationAccess : IDisposable
{
    /// <summary>
    /// Gets the configuration reader.
    /// </summary>
    IConfigurationReader Reader { get; }

    /// <summary>
    /// Gets the configuration writer.
    /// </summary>
    IConfigurationWriter Writer { get; }

    /// <summary>
    /// Determines whether the specified IDs exist in the configuration.
    /// </summary>
    /// <param name="ids">The array of IDs to check.</param>
    /// <returns>An array of boolean values indicating whether each ID exists in the configuration.</returns>
    bool[] ExistIds(Guid[] ids);
}
