/*
 * Linear signal converter: it maps a value to another unit through a sensitivity ratio. Execute
 * multiplies by OutputSensitivity divided by InputSensitivity and gives the result the output
 * sensitivity unit; Reverse uses the inverse ratio and the input sensitivity unit. Before anything
 * else the value is converted into the sensitivity's unit on its side, so offsets, ranges and the
 * ratio all work in that unit. Validation follows the same pattern as the gain converter. A wrong
 * parameter type throws; other failures append an Error to results and return null. The
 * SignalConverterHelper range and offset steps run in the same mirrored order as for the gain
 * converter.
 */
using System;
using System.Collections.Generic;
using static ch.AlraBex.Lantaria.Localization.Common.TransferFunctions;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public class LinearSignalConverter : ITransferFunction
    {
       #region implementation of interface ITransferFunction

        public TransferFunctionType TransferFunctionType { get; } = TransferFunctionTypes.LinearSignalConverter;

        public PhysicalValue Execute(PhysicalValue input, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            if (!(parameters is ILinearSignalConverterInputParameters linearSignalConverterInputParameters))
            {
                throw new ArgumentException(DynaLogix.Languages.Resources.IncorrectInputParametersType, nameof(parameters));
            }

            if (!parameters.CheckParameters(ref results)) return null;
            // The input's unit group must equal the unit group of the sensitivity's input unit.
            // Otherwise an Error is added and null is returned before any conversion.
            if (!input.Unit.UnitsGroup.Equals(linearSignalConverterInputParameters.Sensitivity?.InputSensitivityUnit.UnitsGroup))
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Error,
                                                           LinearSignalConverterExecutionIncorrectInputUnit));
                return null;
            }

            // Rescales the input into the sensitivity's input unit within the same group, so the
            // ratio below applies at the right scale.
            var calculatedValue = input.ConvertTo(linearSignalConverterInputParameters.Sensitivity?.InputSensitivityUnit);
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                calculatedValue = SignalConverterHelper.RangeInput(calculatedValue, parameters, ref results);
            }

            // The input offset is removed before the ratio is applied, so it is not scaled.
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                calculatedValue = SignalConverterHelper.RemoveInputOffset(calculatedValue, parameters);
            }

            if (!parameters.InputEqualsOutput)
            {
                // For example, an OutputSensitivity of 10 and an InputSensitivity of 2 give a
                // factor of 5, so 3 becomes 15.
                var valueToBeConverted = calculatedValue.Value*((linearSignalConverterInputParameters.Sensitivity?.OutputSensitivity ?? 0)/(linearSignalConverterInputParameters.Sensitivity?.InputSensitivity ?? 0));
                // From here on the value carries the output sensitivity unit, so the output offset
                // and output range are applied in that unit.
                calculatedValue = new PhysicalValue(valueToBeConverted, linearSignalConverterInputParameters.Sensitivity?.OutputSensitivityUnit, true);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                // The helper converts the output offset into the value's current unit before
                // adding it.
                calculatedValue = SignalConverterHelper.AddOutputOffset(calculatedValue, parameters);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                calculatedValue = SignalConverterHelper.RangeOutput(calculatedValue, parameters, ref results);
            }

            return calculatedValue;
        }

        /// <summary>
        /// The parameter holds an output-side value. It is checked against the output sensitivity
        /// unit's group, not the input one.
        /// </summary>
        public PhysicalValue Reverse(PhysicalValue output, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            if (!(parameters is ILinearSignalConverterInputParameters linearSignalConverterInputParameters))
            {
                throw new ArgumentException(DynaLogix.Languages.Resources.IncorrectInputParametersType, nameof(parameters));
            }

            if (!parameters.CheckParameters(ref results)) return null;
            if (!output.Unit.UnitsGroup.Equals(linearSignalConverterInputParameters.Sensitivity?.OutputSensitivityUnit.UnitsGroup))
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Error,
                                                           LinearSignalConverterExecutionIncorrectOutputUnit));
                return null;
            }

            // Converts into the output sensitivity unit first, so the offset and range steps and
            // the inverse ratio see the unit Execute produced.
            var calculatedValue = output.ConvertTo(linearSignalConverterInputParameters.Sensitivity?.OutputSensitivityUnit);
            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                calculatedValue = SignalConverterHelper.RangeOutput(calculatedValue, parameters, ref results);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                calculatedValue = SignalConverterHelper.RemoveOutputOffset(calculatedValue, parameters);
            }

            if (!parameters.InputEqualsOutput)
            {
                // Inverse factor: with the same sensitivities 15 becomes 15 × 2 / 10 = 3, undoing
                // Execute when no clipping occurred.
                var valueToBeConverted = calculatedValue.Value*((linearSignalConverterInputParameters.Sensitivity?.InputSensitivity ?? 0)/(linearSignalConverterInputParameters.Sensitivity?.OutputSensitivity ?? 0));
                // The result returns to the input sensitivity unit, ready for the input offset and
                // input range steps.
                calculatedValue = new PhysicalValue(valueToBeConverted, linearSignalConverterInputParameters.Sensitivity?.InputSensitivityUnit, true);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Offsets) == TransferFunctionCalculationMode.Offsets)
            {
                calculatedValue = SignalConverterHelper.AddInputOffset(calculatedValue, parameters);
            }

            if ((transferFunctionCalculationMode & TransferFunctionCalculationMode.Ranges) == TransferFunctionCalculationMode.Ranges)
            {
                // Clamping to the input range is the last step and may add input saturation
                // warnings to results.
                calculatedValue = SignalConverterHelper.RangeInput(calculatedValue, parameters, ref results);
            }

            return calculatedValue;
        }
       #endregion
    }
}
