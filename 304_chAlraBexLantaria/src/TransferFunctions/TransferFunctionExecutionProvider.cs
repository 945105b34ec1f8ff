/*
 * Maps each registered TransferFunctionType to one shared implementation instance. Lookup relies
 * on the type's Id-based equality and hash code, so any type object with a registered Guid finds
 * its converter. A type not added in the constructor makes TryGetExecution return false.
 */
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.TransferFunctions
{
    internal class TransferFunctionExecutionProvider
    {
        private readonly Dictionary<TransferFunctionType, ITransferFunction> _availableExecutions;

        public TransferFunctionExecutionProvider()
        {
            _availableExecutions = new Dictionary<TransferFunctionType, ITransferFunction>
            {
                //Add new transfer functions here!!!
                {TransferFunctionTypes.LinearSignalConverter, new LinearSignalConverter()},
                {TransferFunctionTypes.GainConverter, new GainConverter()}
            };
        }

        public bool TryGetExecution(TransferFunctionType type, out ITransferFunction transferFunction)
        {
            return _availableExecutions.TryGetValue(type, out transferFunction);
        }
    }
}
