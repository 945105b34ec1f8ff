using System;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for writing configuration messages to a specified destination.
/// </summary>
public interface IConfigurationMessageWriter
{
    /// <summary>
    /// Writes a configuration message to the specified destination.
    /// </summary>
    /// <param name="package">The package identifier.</param>
    /// <param name="timestamp">The timestamp of the message.</param>
    /// <param name="id">The message ID.</param>
    /// <param name="revision">The message revision.</param>
    /// <param name="message">The message content.</param>
    void Write(PackageIdentifier package, DateTime timestamp, int id, int revision, string message);
}
