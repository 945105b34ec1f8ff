/*
 * Singleton that runs transfer functions. The group overloads chain the functions: forward, each
 * output feeds the next Execute; backward, the list is walked in reverse calling Reverse. The
 * single-function overloads look up the implementation for the parameters' TransferFunctionType
 * and throw NotSupportedException when none is registered. A null from any step ends the chain.
 * The engine then appends a "cannot continue" error after whatever the failing function reported,
 * and returns null.
 */
using System.Collections.Generic;
using System.Linq;
using static ch.AlraBex.Lantaria.Localization.Common.TransferFunctions;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public class TransferFunctionExecutionEngine
    {
        /// <summary>
        /// The constructor is private, so this is the only engine, and it owns a single provider.
        /// </summary>
        public static TransferFunctionExecutionEngine Instance { get; } = new TransferFunctionExecutionEngine();

        private TransferFunctionExecutionEngine()
        {
        }

        private readonly TransferFunctionExecutionProvider _transferFunctionExecutionProvider = new TransferFunctionExecutionProvider();

        /// <summary>
        /// For functions A then B, the input goes through A.Execute and then B.Execute. An empty
        /// group returns the input unchanged.
        /// </summary>
        public PhysicalValue CalculateOutputValue(PhysicalValue input, ITransferFunctionGroup block, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            var calculatedValue = input;
            foreach (var transferFunctionInputParameters in block.GetTransferFunctions())
            {
                calculatedValue = CalculateOutputValue(calculatedValue, transferFunctionInputParameters, transferFunctionCalculationMode, ref results);
                // Null means the step already reported why it failed. This extra Error names the
                // parameters where the chain stopped.
                if (calculatedValue == null)
                {
                    results.Add(new TransferFunctionResultInfo(transferFunctionInputParameters,
                                                               TransferFunctionErrorLevels.Error,
                                                               TransferFunctionExecutionEngineCannotContinue));
                    return null;
                }
            }

            return calculatedValue;
        }

        public PhysicalValue CalculateOutputValue(PhysicalValue input, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            var calculatedValue = input;
            // Any type that the provider's dictionary does not contain throws here rather than
            // being reported through results.
            if (_transferFunctionExecutionProvider.TryGetExecution(parameters.TransferFunctionType, out var execution))
            {
                calculatedValue = execution.Execute(calculatedValue, parameters, transferFunctionCalculationMode, ref results);
            }
            else
            {
                throw new global::System.NotSupportedException(DynaLogix.Languages.Resources.NoValidComputationExistsForTransferFunctionType);
            }

            return calculatedValue;
        }

        /// <summary>
        /// Undoes the forward chain last-first: for A then B, the output goes through B.Reverse and
        /// then A.Reverse. An empty group returns the output unchanged.
        /// </summary>
        public PhysicalValue CalculateInputValue(PhysicalValue output, ITransferFunctionGroup block, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            var calculatedValue = output;
            foreach (var transferFunctionInputParameters in block.GetTransferFunctions().Reverse())
            {
                calculatedValue = CalculateInputValue(calculatedValue, transferFunctionInputParameters, transferFunctionCalculationMode, ref results);
                // As in the forward direction, a failed step adds a stop error tied to its
                // parameters and ends the walk.
                if (calculatedValue == null)
                {
                    results.Add(new TransferFunctionResultInfo(transferFunctionInputParameters,
                                                               TransferFunctionErrorLevels.Error,
                                                               TransferFunctionExecutionEngineCannotContinue));
                    return null;
                }
            }

            return calculatedValue;
        }

        /// <summary>
        /// Single-step counterpart of CalculateOutputValue. It finds the same implementation but
        /// calls Reverse on it.
        /// </summary>
        public PhysicalValue CalculateInputValue(PhysicalValue output, ITransferFunctionInputParameters parameters, TransferFunctionCalculationMode transferFunctionCalculationMode, ref List<TransferFunctionResultInfo> results)
        {
            var calculatedValue = output;
            if (_transferFunctionExecutionProvider.TryGetExecution(parameters.TransferFunctionType, out var execution))
            {
                calculatedValue = execution.Reverse(calculatedValue, parameters, transferFunctionCalculationMode, ref results);
            }
            else
            {
                throw new global::System.NotSupportedException(DynaLogix.Languages.Resources.NoValidComputationExistsForTransferFunctionType);
            }

            return calculatedValue;
        }
    }
}
