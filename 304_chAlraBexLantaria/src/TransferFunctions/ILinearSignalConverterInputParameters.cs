using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Necessary inputs for a linear signal converter transfer function.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces")]
public interface ILinearSignalConverterInputParameters : ITransferFunctionInputParameters
{
    /// <summary>
    /// Gets and sets the value of the sensitivity. The sensitivity value has a unit of V/PhysicalUnitUsed.
    /// If the physical unit used is m/s² then the unit of sensitivity is V/m/s².
    /// </summary>
    /// <remarks>
    /// For linear signal conversion the sensitivity is equal to the linear transfert function gain. In that case
    /// the referenced specification is in the measurment unit of the gain. In the case of this application
    /// this measurement unit is V/PU, with PU being the physical unit of the specification. The sensitivity is
    /// expected to be in mV/PU consequently.
    /// </remarks>
    Sensitivity? Sensitivity
    { get; set; }
}
