
namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Exposes the methods used for default inputs for a linear signal converter.
/// </summary>
public interface ILinearSignalConverterDefaultInputParameters : ITransferFunctionDefaultInputParameters<ILinearSignalConverterInputParameters>
{
    /// <summary>
    /// Gets the preset sensitivity.
    /// </summary>
    Sensitivity? Sensitivity
    { get; }
}
