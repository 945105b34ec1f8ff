using System;

namespace ch.AlraBex.Lantaria.Threading;

/// <summary>
/// Interface that represents a textwriter which can forward messages to the background
/// worker. 
/// </summary>
public interface IBackgroundWorkerTextWriter : IDisposable
{
    /// <summary>
    /// Gets and sets the background worker used to execute the background managed
    /// objects.
    /// </summary>
    IBackgroundWorker BackgroundWorker
    { get; set; }

    /// <summary>
    /// Writes a line of text.
    /// </summary>
    /// <param name="line">The line to write.</param>
    void WriteLine(String line);
}
