using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Interface to be implemented by all transfer function inputs parameters.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces")]
public interface ITransferFunctionInputParameters : ITransferFunctionInputParametersChecks
{
    /// <summary>
    /// Gets transfer function type.
    /// </summary>
    TransferFunctionType TransferFunctionType
    { get; }

    /// <summary>
    /// Gets input measurement unit.
    /// </summary>
    Unit InputUnit
    { get; }

    /// <summary>
    /// Gets the output measurement unit.
    /// </summary>
    Unit OutputUnit
    { get; }

    /// <summary>
    /// Gets or sets a value indicating if input and output values must be equal with the transfer function not doing anything.
    /// </summary>
    bool InputEqualsOutput
    { get; set; }

    /// <summary>
    /// Gets or sets the input offset value expected.
    /// </summary>
    PhysicalValue InputOffsetValue
    { get; set; }

    /// <summary>
    /// Gets or sets the input range of values expected in terms of +Input unit+.
    /// </summary>
    PhysicalValueRange InputRange
    { get; set; }

    /// <summary>
    /// Gets or sets the output offset value expected in terms of +Output units+.
    /// </summary>
    PhysicalValue OutputOffsetValue
    { get; set; }

    /// <summary>
    /// Gets or sets the output range of values expected in terms of +Output unit+.
    /// </summary>
    PhysicalValueRange OutputRange
    { get; set; }

    /// <summary>
    /// Resets all configured values to their initial state.
    /// </summary>
    void Reset();

    /// <summary>
    /// Makes a copy of this instance which respects the interface
    /// of <see cref="ITransferFunctionInputParameters"/>.
    /// </summary>
    ITransferFunctionInputParameters Copy();
}
