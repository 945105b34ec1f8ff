/*
 * Abstract base holding immutable defaults for a sensor signal converter. It stores the name, the
 * transfer function type, the input/output flag, offsets and ranges, while subclasses decide the
 * units. SetDefaults copies the values onto a mutable SensorComponentSignalConverterParameters,
 * but only after the transfer function types match. Offsets and ranges pass through Clone/Copy
 * rather than being assigned directly. CheckParameters accepts everything at this level; overrides
 * call it and combine its result with their own checks.
 */
namespace ch.AlraBex.Lantaria.Common.Sensors;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.TransferFunctions;
using ch.AlraBex.Lantaria.TransferFunctions.Gain;

/// <summary>
/// The sensor component signal converter default parameters.
/// </summary>
public abstract class SensorComponentSignalConverterDefaultParameters : ITransferFunctionDefaultInputParameters<SensorComponentSignalConverterParameters>
{
    #region Constructors and Destructors

    /// <summary>
    /// Stores arguments as given without validation; offsets and ranges may be null, which
    /// SetDefaults and DebugInfo handle.
    /// </summary>
    protected SensorComponentSignalConverterDefaultParameters(
        string name,
        TransferFunctionType transferFunctionType,
        bool inputEqualsOutput,
        PhysicalValue inputOffsetValue,
        PhysicalValueRange inputRange,
        PhysicalValue outputOffsetValue,
        PhysicalValueRange outputRange)
    {
        this.Name = name;
        this.TransferFunctionType = transferFunctionType;
        this.InputEqualsOutput = inputEqualsOutput;
        this.InputOffsetValue = inputOffsetValue;
        this.InputRange = inputRange;
        this.OutputOffsetValue = outputOffsetValue;
        this.OutputRange = outputRange;
    }

    #endregion

    #region Public Properties

    /// <inheritdoc/>
    public string Name { get; }

    /// <inheritdoc/>
    public TransferFunctionType TransferFunctionType { get; }

    /// <inheritdoc/>
    public bool InputEqualsOutput { get; }

    /// <inheritdoc/>
    public PhysicalValue InputOffsetValue { get; }

    public abstract Unit InputUnit { get; }

    /// <inheritdoc/>
    public PhysicalValueRange InputRange { get; }

    /// <inheritdoc/>
    public PhysicalValue OutputOffsetValue { get; }

    public abstract Unit OutputUnit { get; }

    /// <inheritdoc/>
    public PhysicalValueRange OutputRange { get; }

    /// <summary>
    /// A null offset is printed as a zero value in the subclass's unit, so InputUnit or OutputUnit
    /// is evaluated only in that case.
    /// </summary>
    public virtual string DebugInfo => $"Name: {this.Name}{Environment.NewLine}" +
                                       $"InputEqualsOutput: {this.InputEqualsOutput}{Environment.NewLine}" +
                                       $"InputOffsetValue: {this.InputOffsetValue ?? new PhysicalValue(0f, this.InputUnit, true)}{Environment.NewLine}" +
                                       $"InputRange: {this.InputRange}{Environment.NewLine}" +
                                       $"OutputOffsetValue: {this.OutputOffsetValue ?? new PhysicalValue(0f, this.OutputUnit, true)}{Environment.NewLine}" +
                                       $"OutputRange: {this.OutputRange}{Environment.NewLine}";

    #endregion

    #region Public Methods and Operators

    #region ITransferFunctionDefaultInputParameters<SensorComponentSignalConverterParameters> Members.

    /// <inheritdoc/>
    public virtual void SetDefaults(SensorComponentSignalConverterParameters parameters)
    {
        if (parameters.TransferFunctionType != this.TransferFunctionType)
        {
            // This means that the default parameters we have here are not compatible with the
            // parameters we need to re-build the processing blocks.
            throw new InvalidOperationException("Default parameters does not match the type of parameters to set defaults on");
        }

        // Name and TransferFunctionType are not written; null offsets or ranges stay null on the
        // target through the '?.' operator.
        parameters.InputEqualsOutput = this.InputEqualsOutput;
        parameters.InputOffsetValue = this.InputOffsetValue?.Clone();
        parameters.InputRange = this.InputRange?.Copy();
        parameters.OutputOffsetValue = this.OutputOffsetValue?.Clone();
        parameters.OutputRange = this.OutputRange?.Copy();
    }

    #endregion

    #region ITransferFunctionInputParametersChecks Members.

    /// <inheritdoc/>
    public virtual bool CheckParameters(ref List<TransferFunctionResultInfo> results)
    {
        // No entries are added here, so a subclass that overrides this starts from true and only
        // lowers it.
        return true;
    }

    #endregion

    #endregion
}
