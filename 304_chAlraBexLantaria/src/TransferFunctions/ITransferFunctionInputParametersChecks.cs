using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Interface to be implemented by all transfer function inputs parameters.
/// </summary>
public interface ITransferFunctionInputParametersChecks
{
    /// <summary>
    /// Checks if the parameters given are valid and usable for the referenced transfer function calculation.
    /// </summary>
    /// <param name="results">Contains additional information on the check made</param>
    /// <returns>True if parameters are usable, False if not.</returns>
    bool CheckParameters(ref List<TransferFunctionResultInfo> results);
}
