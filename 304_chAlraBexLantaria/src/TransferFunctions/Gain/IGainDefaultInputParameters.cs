namespace ch.AlraBex.Lantaria.TransferFunctions.Gain;

/// <summary>
/// Exposes the methods used for default inputs for a gain signal converter.
/// </summary>
public interface IGainDefaultInputParameters : ITransferFunctionDefaultInputParameters<IGainInputParameters>
{
    /// <summary>
    /// Gets the gain.
    /// </summary>
    float Gain
    { get; }
}
