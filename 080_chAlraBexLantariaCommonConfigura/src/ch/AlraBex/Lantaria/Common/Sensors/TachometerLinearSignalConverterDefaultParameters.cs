/*
 * Supplies tachometer defaults as a linear signal converter with input equal to output and a unit
 * sensitivity of one micrometer per micrometer.
 */
namespace ch.AlraBex.Lantaria.Common.Sensors;

using ch.AlraBex.Lantaria.TransferFunctions;
using ch.AlraBex.Lantaria.TransferFunctions.Gain;

/// <summary>
/// The tachometer linear signal converter default parameters.
/// </summary>
public class TachometerLinearSignalConverterDefaultParameters : LinearSignalConverterDefaultParameters
{
    #region Constructors and Destructors

    /// <summary>
    /// Only name and inputRange come from the caller; every other nullable argument is null.
    /// </summary>
    public TachometerLinearSignalConverterDefaultParameters(string name, PhysicalValueRange inputRange)
        : base(
            name,
            TransferFunctionTypes.LinearSignalConverter,
            true,
            new Sensitivity(1f, SystemUnitsProvider.Units.Micrometer, 1f, SystemUnitsProvider.Units.Micrometer),
            null,
            null,
            inputRange,
            null,
            null)
    {
    }

    #endregion
}
