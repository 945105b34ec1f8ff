using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Interface exposing a group of transfer functions bound to a set of input parameters.
/// </summary>
public interface ITransferFunctionGroup
{
    /// <summary>
    /// Returns a read only collection of the transfer functions included in this
    /// group.
    /// </summary>
    ReadOnlyCollection<ITransferFunctionInputParameters> GetTransferFunctions();
}
