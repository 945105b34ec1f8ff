using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Interface of a transfer function implementation.
/// </summary>
public interface ITransferFunction
{
    /// <summary>
    /// Gets the type of transfer function.
    /// </summary>
    TransferFunctionType TransferFunctionType
    { get; }

    /// <summary>
    /// Executes a transfer function calculation.
    /// </summary>
    /// <param name="input">The input value.</param>
    /// <param name="parameters">The transfer input parameters chosen for the calculation.</param>
    /// <param name="transferFunctionCalculationMode">The calculation mode to use.</param>
    /// <param name="results">Contains the additional results of the calculation.</param>
    /// <returns>The converted value if successful, otherwise null.</returns>
    /// <exception cref="System.InvalidOperationException">Thrown if the parameters are invalid for use with this transfer function.</exception>
    PhysicalValue Execute(PhysicalValue input, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results);

    /// <summary>
    /// Executes a reverse transfer function calculation.
    /// </summary>
    /// <param name="input">The input value to reverse transfer.</param>
    /// <param name="parameters">The transfer input parameters chosen for the calculation.</param>
    /// <param name="transferFunctionCalculationMode">The calculation mode to use.</param>
    /// <param name="results">Contains the additional results of the calculation.</param>
    /// <returns>The converted value if successful, otherwise null.</returns>
    /// <exception cref="System.InvalidOperationException">Thrown if the parameters are invalid for use with this transfer function.</exception>
    PhysicalValue Reverse(PhysicalValue input, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results);
}
