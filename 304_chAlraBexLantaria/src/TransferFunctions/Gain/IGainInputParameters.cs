using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.TransferFunctions.Gain;

/// <summary>
/// Necessary inputs for a gain transfer function.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces")]
public interface IGainInputParameters : ITransferFunctionInputParameters
{
    /// <summary>
    /// Gets the gain.
    /// </summary>
    float Gain
    { get; }
}
