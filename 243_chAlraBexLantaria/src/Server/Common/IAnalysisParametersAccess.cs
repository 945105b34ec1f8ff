namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for accessing analysis parameters reader and writer.
/// </summary>
public interface IAnalysisParametersAccess
{
    /// <summary>
    /// Gets the analysis parameters reader and writer.
    /// </summary>
    IAnalysisParametersReaderWriter ReaderWriter { get; }
}
