/*
 * Gain transfer function: Execute multiplies a physical value by a fixed gain and Reverse divides
 * by it, keeping the input's unit. Both first validate the parameters. A parameter object of the
 * wrong type throws; every other failure appends an Error entry to the caller's results list and
 * returns null, which the execution engine treats as a stop signal. Around the scaling,
 * SignalConverterHelper steps chosen by the calculation mode flags are applied in mirrored order.
 * Execute clamps to the input range, removes the input offset, scales, adds the output offset and
 * clamps to the output range. Reverse walks the same chain from the output side.
 */
using ch.AlraBex.Lantaria.TransferFunctions.Gain;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    using Common = Localization.Common;
    using System;
    using System.Collections.Generic;

    
    /// <summary>
    /// Holds no state, so the single instance registered in TransferFunctionExecutionProvider can
    /// serve every call.
    /// </summary>
    internal class GainConverter : ITransferFunction
    {
        #region implementation of interface ITransferFunction

        /// <summary>
        /// This value is the dictionary key the provider uses to find this implementation, so it
        /// must match the registration.
        /// </summary>
        public TransferFunctionType TransferFunctionType { get; } = TransferFunctionTypes.GainConverter;

        /// <summary>
        /// The value flows input range, input offset, gain, output offset, output range. Results
        /// must be non-null because both the errors here and the helpers' saturation warnings are
        /// added to it.
        /// </summary>
        public PhysicalValue Execute(PhysicalValue input, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            // A wrong parameter type is treated as a caller error and thrown, not reported through
            // results.
            if (!(parameters is IGainInputParameters gainInputParameters))
            {
                throw new ArgumentException(DynaLogix.Languages.Resources.IncorrectInputParametersType, nameof(parameters));
            }

            // CheckParameters adds its own messages to results, so this only stops the
            // calculation.
            if (!parameters.CheckParameters(ref results)) return null;
            // Only infinite and NaN gains are rejected here. Either one would otherwise turn every
            // output into Infinity or NaN without any error.
            if (float.IsInfinity(gainInputParameters.Gain) || float.IsNaN(gainInputParameters.Gain))
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Error,
                                                           Common.TransferFunctions.GainSignalConverterExecutionIncorrectGain));
                return null;
            }

            // The input's unit group must match the input range's unit group. A range whose Unit
            // is null is compared against null here rather than skipped.
            if (gainInputParameters.InputRange != null)
            {
                if (!input.Unit.UnitsGroup.Equals(gainInputParameters.InputRange.Unit?.UnitsGroup))
                {
                    results.Add(new TransferFunctionResultInfo(parameters,
                                                               TransferFunctionErrorLevels.Error,
                                                               Common.TransferFunctions.GainSignalConverterExecutionIncorrectOutputRangeUnit));
                    return null;
                }
            }

            // The output range is also checked against the input's unit group, because the scaling
            // step keeps input.Unit, so the output stays in the same group as the input.
            if (gainInputParameters.OutputRange != null)
            {
                if (!input.Unit.UnitsGroup.Equals(gainInputParameters.OutputRange.Unit?.UnitsGroup))
                {
                    results.Add(new TransferFunctionResultInfo(parameters,
                                                               TransferFunctionErrorLevels.Error,
                                                               Common.TransferFunctions.GainSignalConverterExecutionIncorrectOutputRangeUnit));
                    return null;
                }
            }

            var calculatedValue = input;

            // Each flag is tested on its own, so a mode combining Ranges and Offsets runs all four
            // helper steps, and a mode with neither flag only scales.
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                calculatedValue = SignalConverterHelper.RangeInput(calculatedValue, parameters, ref results);
            }

            // The input offset is removed before scaling, so the gain acts on the value relative
            // to that offset.
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                calculatedValue = SignalConverterHelper.RemoveInputOffset(calculatedValue, parameters);
            }

            // When input equals output, the scaling is skipped but the offset and range steps
            // still run.
            if (!parameters.InputEqualsOutput)
            {
                // For example, 2.5 with a gain of 4 becomes 10 in the input's unit. The unit comes
                // from the original input, not from the ranged value.
                calculatedValue = new PhysicalValue(calculatedValue.Value * gainInputParameters.Gain, input.Unit, true);
            }

            // The output offset is added after scaling, so it is not multiplied by the gain.
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                calculatedValue = SignalConverterHelper.AddOutputOffset(calculatedValue, parameters);
            }

            // Clamping to the output range is the last step. It adds Warning entries, not errors,
            // so a clipped value is still returned.
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                calculatedValue = SignalConverterHelper.RangeOutput(calculatedValue, parameters, ref results);
            }

            return calculatedValue;
        }

        /// <summary>
        /// Reverse takes a value on the output side and recovers the input by mirroring Execute. It
        /// runs the same validations, including the range unit checks against this value's unit
        /// group.
        /// </summary>
        public PhysicalValue Reverse(PhysicalValue input, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            if (!(parameters is IGainInputParameters gainInputParameters))
            {
                throw new ArgumentException(DynaLogix.Languages.Resources.IncorrectInputParametersType, nameof(parameters));
            }

            if (!parameters.CheckParameters(ref results)) return null;
            if (float.IsInfinity(gainInputParameters.Gain) || float.IsNaN(gainInputParameters.Gain))
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Error,
                                                           Common.TransferFunctions.GainSignalConverterExecutionIncorrectGain));
                return null;
            }

            if (gainInputParameters.InputRange != null)
            {
                if (!input.Unit.UnitsGroup.Equals(gainInputParameters.InputRange.Unit?.UnitsGroup))
                {
                    results.Add(new TransferFunctionResultInfo(parameters,
                                                               TransferFunctionErrorLevels.Error,
                                                               Common.TransferFunctions.GainSignalConverterExecutionIncorrectOutputRangeUnit));
                    return null;
                }
            }

            if (gainInputParameters.OutputRange != null)
            {
                if (!input.Unit.UnitsGroup.Equals(gainInputParameters.OutputRange.Unit?.UnitsGroup))
                {
                    results.Add(new TransferFunctionResultInfo(parameters,
                                                               TransferFunctionErrorLevels.Error,
                                                               Common.TransferFunctions.GainSignalConverterExecutionIncorrectOutputRangeUnit));
                    return null;
                }
            }

            var calculatedValue = input;
            // The output range is applied first, because the value given here lies on the output
            // side.
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                calculatedValue = SignalConverterHelper.RangeOutput(calculatedValue, parameters, ref results);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                // The output offset that Execute added is removed before the division.
                calculatedValue = SignalConverterHelper.RemoveOutputOffset(calculatedValue, parameters);
            }

            if (!parameters.InputEqualsOutput)
            {
                // For example, 10 with a gain of 4 gives back 2.5. This undoes Execute exactly
                // only when neither range step clipped the value.
                calculatedValue = new PhysicalValue(calculatedValue.Value / gainInputParameters.Gain, input.Unit, true);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                // The input offset that Execute removed is added back after the division.
                calculatedValue = SignalConverterHelper.AddInputOffset(calculatedValue, parameters);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                // Clamping to the input range is the last step and may add input saturation
                // warnings.
                calculatedValue = SignalConverterHelper.RangeInput(calculatedValue, parameters, ref results);
            }

            return calculatedValue;
        }
        #endregion
    }
}
