using System;

namespace ch.AlraBex.Lantaria.TransferFunctions;

/// <summary>
/// Describes the calculation mode to use upon calling an execute or reverse method.
/// </summary>
[Flags]
public enum TransferFunctionCalculationMode
{
    /// <summary>
    /// Only the sensitivity is considered for the calculation.
    /// </summary>
    SensitivityOnly = 0,

    /// <summary>
    /// The offset(s) are considered as well.
    /// </summary>
    Offsets = 1,

    /// <summary>
    /// The range(s) are considered as well.
    /// </summary>
    Ranges = 2,

    /// <summary>
    /// The offset(s) are considered as well.
    /// The range(s) are considered as well.
    /// </summary>
    All = Offsets | Ranges,

    RangeCalculation = Offsets,

    GapCalculation = All,

    Default = 4,

    ElectricalToEngineering = 8,

    DestinationToSource = 16,
}
