namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Exposes the methods used for default inputs for the transfer function.
/// </summary>
public interface ITransferFunctionDefaultInputParameters : ITransferFunctionInputParametersChecks
{
    /// <summary>
    /// Gets the transfer function type.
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
    /// Gets a value indicating if input and output values must be equal with the transfer function not doing anything.
    /// </summary>
    bool InputEqualsOutput
    { get; }

    /// <summary>
    /// Gets the input offset value expected in terms of +Input unit+.
    /// </summary>
    PhysicalValue InputOffsetValue
    { get; }

    /// <summary>
    /// Gets the input range of values expected in terms of +Input unit+.
    /// </summary>
    PhysicalValueRange InputRange
    { get; }

    /// <summary>
    /// Gets the output offset value expected in terms of +Output unit+.
    /// </summary>
    PhysicalValue OutputOffsetValue
    { get; }

    /// <summary>
    /// Gets the output range of values expected in terms of +Output unit+.
    /// </summary>
    PhysicalValueRange OutputRange
    { get; }
}
