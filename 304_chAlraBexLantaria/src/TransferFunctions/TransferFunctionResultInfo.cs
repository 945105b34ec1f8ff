/*
 * One message with a severity, tied to the parameters that produced it. Each constructor fills
 * either the input parameters or the default input parameters and leaves the other property null.
 * Readers therefore have to check which of the two is set.
 */
namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public class TransferFunctionResultInfo
    {
        #region Public Properties

        public ITransferFunctionInputParameters TransferFunctionInputParameters { get; }
        public ITransferFunctionDefaultInputParameters TransferFunctionDefaultInputParameters { get; }
        public TransferFunctionErrorLevel ErrorLevel { get; }
        public string Message { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Used by the converters, the helpers and the engine for both failures and saturation
        /// warnings.
        /// </summary>
        public TransferFunctionResultInfo(ITransferFunctionInputParameters transferFunctionInputParameters,
                                          TransferFunctionErrorLevel errorLevel,
                                          string message)
        {
            TransferFunctionInputParameters = transferFunctionInputParameters;
            ErrorLevel = errorLevel;
            Message = message;
        }

        /// <summary>
        /// Fills only TransferFunctionDefaultInputParameters; TransferFunctionInputParameters stays
        /// null.
        /// </summary>
        public TransferFunctionResultInfo(ITransferFunctionDefaultInputParameters transferFunctionDefaultInputParameters,
                                          TransferFunctionErrorLevel errorLevel,
                                          string message)
        {
            TransferFunctionDefaultInputParameters = transferFunctionDefaultInputParameters;
            ErrorLevel = errorLevel;
            Message = message;
        }

        #endregion
    }
}
