/*
 * Shared pipeline steps for both signal converters: clamping to the input or output range, and
 * adding or removing the input or output offset. Each step returns a value and passes it through
 * unchanged when the matching range or offset is not set. The range steps report clipping as
 * Warning entries in results, never as errors. Because of that, a clipped value still continues
 * through the rest of the chain.
 */
using System.Collections.Generic;
using static ch.AlraBex.Lantaria.Localization.Common.TransferFunctions;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    internal static class SignalConverterHelper
    {
        #region Public

        /// <summary>
        /// Clamps to the output range. With no output range the null-conditional call is skipped,
        /// the flags stay false and the value passes through.
        /// </summary>
        internal static PhysicalValue RangeOutput(PhysicalValue value, ITransferFunctionInputParameters parameters, ref List<TransferFunctionResultInfo> results)
        {
            // These flags must be initialised because the out arguments are never assigned when
            // the null-conditional call short-circuits.
            bool clippedMin = false;
            bool clippedMax = false;
            var rangedValue = parameters.OutputRange?.RangePhysicalValue(value, out clippedMin, out clippedMax);
            // A null result, either from a missing range or from RangePhysicalValue itself, falls
            // back to the unclamped value.
            if (rangedValue == null)
            {
                rangedValue = value;
            }

            // The two flags are checked separately, so each side that RangePhysicalValue reports
            // as clipped adds its own warning.
            if (clippedMin)
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Warning,
                                                           LinearSignalConverterExecutionOutputMinSaturation));
            }

            if (clippedMax)
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Warning,
                                                           LinearSignalConverterExecutionOutputMaxSaturation));
            }

            return rangedValue;
        }

        /// <summary>
        /// Same as RangeOutput, but uses the input range and the input saturation messages. The
        /// gain converter reuses these messages, despite their linear-converter names.
        /// </summary>
        internal static PhysicalValue RangeInput(PhysicalValue value, ITransferFunctionInputParameters parameters, ref List<TransferFunctionResultInfo> results)
        {
            bool clippedMin = false;
            bool clippedMax = false;
            var rangedValue = parameters.InputRange?.RangePhysicalValue(value, out clippedMin, out clippedMax);
            if (rangedValue == null)
            {
                rangedValue = value;
            }

            if (clippedMin)
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Warning,
                                                           LinearSignalConverterExecutionInputMinSaturation));
            }

            if (clippedMax)
            {
                results.Add(new TransferFunctionResultInfo(parameters,
                                                           TransferFunctionErrorLevels.Warning,
                                                           LinearSignalConverterExecutionInputMaxSaturation));
            }

            return rangedValue;
        }

        /// <summary>
        /// Used by Reverse after the inverse scaling to restore the offset Execute removed. The
        /// offset is converted to the value's unit first, so an offset of 2 added to 5 in the same
        /// unit gives 7.
        /// </summary>
        internal static PhysicalValue AddInputOffset(PhysicalValue value, ITransferFunctionInputParameters parameters)
        {
            var calculatedValue = value;
            if (parameters.InputOffsetValue != null)
            {
                var offset = parameters.InputOffsetValue.ConvertTo(value.Unit);
                calculatedValue += offset;
            }

            return calculatedValue;
        }

        /// <summary>
        /// Used by Execute before scaling. For example, 7 with an input offset of 2 becomes 5, and
        /// only that 5 is scaled.
        /// </summary>
        internal static PhysicalValue RemoveInputOffset(PhysicalValue value, ITransferFunctionInputParameters parameters)
        {
            var calculatedValue = value;
            if (parameters.InputOffsetValue != null)
            {
                var offset = parameters.InputOffsetValue.ConvertTo(value.Unit);
                calculatedValue -= offset;
            }

            return calculatedValue;
        }

        /// <summary>
        /// Used by Execute after scaling, so the output offset is added in the output unit and
        /// never multiplied by the gain or ratio.
        /// </summary>
        internal static PhysicalValue AddOutputOffset(PhysicalValue value, ITransferFunctionInputParameters parameters)
        {
            var calculatedValue = value;
            if (parameters.OutputOffsetValue != null)
            {
                var offset = parameters.OutputOffsetValue.ConvertTo(value.Unit);
                calculatedValue += offset;
            }

            return calculatedValue;
        }

        /// <summary>
        /// Used by Reverse before the inverse scaling, undoing AddOutputOffset so the division or
        /// inverse ratio acts on the same quantity Execute produced.
        /// </summary>
        internal static PhysicalValue RemoveOutputOffset(PhysicalValue value, ITransferFunctionInputParameters parameters)
        {
            var calculatedValue = value;
            if (parameters.OutputOffsetValue != null)
            {
                var offset = parameters.OutputOffsetValue.ConvertTo(value.Unit);
                calculatedValue -= offset;
            }

            return calculatedValue;
        }
        #endregion
    }
}
