namespace ch.AlraBex.Lantaria.Common.Sensors.Parameters.Gain;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.TransferFunctions;
using ch.AlraBex.Lantaria.TransferFunctions.Gain;

using LocalizedTransferFunctions = ch.AlraBex.Lantaria.Localization.Common.TransferFunctions;

/// <summary>
/// The gain converter default input parameters.
/// </summary>
public class GainConverterDefaultInputParameters : SensorComponentSignalConverterDefaultParameters, IGainDefaultInputParameters
{
    #region Constructors and Destructors

    /// <summary>
    /// Gain is stored as given; NaN or infinity is accepted here and only reported by
    /// CheckParameters.
    /// </summary>
    public GainConverterDefaultInputParameters(
        string name,
        TransferFunctionType transferFunctionType,
        bool inputEqualsOutput,
        PhysicalValue inputOffsetValue,
        PhysicalValueRange inputRange,
        PhysicalValue outputOffsetValue,
        PhysicalValueRange outputRange,
        float gain)
        : base(name, transferFunctionType, inputEqualsOutput, inputOffsetValue, inputRange, outputOffsetValue, outputRange)
    {
        this.Gain = gain;
    }

    #endregion

    #region Public Properties

    /// <inheritdoc/>
    public float Gain { get; }

    /// <summary>
    /// Throws if InputRange is null, which DebugInfo reaches when InputOffsetValue is null.
    /// </summary>
    public override Unit InputUnit => this.InputRange.Unit;

    /// <summary>
    /// Throws if OutputRange is null, which DebugInfo reaches when OutputOffsetValue is null.
    /// </summary>
    public override Unit OutputUnit => this.OutputRange.Unit;

    public override string DebugInfo => base.DebugInfo +
                                       $"Gain: {this.Gain}{Environment.NewLine}";
    #endregion

    #region Public Methods and Operators

    #region IGainDefaultInputParameters Members.

    /// <inheritdoc/>
    public override void SetDefaults(SensorComponentSignalConverterParameters parameters)
    {
        // Any other parameters type is rejected before the base copies anything, so no partial
        // defaults are applied.
        if (parameters is GainConverterInputParameters gainConverterlInputParameters)
        {
            // The base also enforces the transfer function type match and throws before Gain is
            // set.
            base.SetDefaults(gainConverterlInputParameters);
            gainConverterlInputParameters.Gain = this.Gain;
        }
        else
        {
            throw new InvalidOperationException("Unknown parameters type");
        }
    }

    void ITransferFunctionDefaultInputParameters<IGainInputParameters>.SetDefaults(IGainInputParameters parameters)
    {
        SetDefaults(parameters as SensorComponentSignalConverterParameters);
    }

    #endregion

    #region ITransferFunctionInputParametersChecks Members.

    /// <inheritdoc/>
    public override bool CheckParameters(ref List<TransferFunctionResultInfo> results)
    {
        // The base result is kept so a failure there is not masked by a valid gain.
        var baseCheckResult = base.CheckParameters(ref results);

        // Only NaN and infinities are rejected; zero and negative gains pass this check.
        if (float.IsNaN(this.Gain) || float.IsInfinity(this.Gain))
        {
            results.Add(new TransferFunctionResultInfo(this, TransferFunctionErrorLevels.Error, LocalizedTransferFunctions.GainConverterInputParametersGainInvalid));
            // The error is added to the shared list and the method returns false, but other
            // entries in the list are left as they are.
            baseCheckResult = false;
        }

        return baseCheckResult;
    }

    #endregion

    #endregion
}
