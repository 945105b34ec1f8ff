/*
 * Holds what every OPC HDA request carries: the internal request id, the client's transaction id,
 * a cancel id and the per-item error codes.
 */
using System;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    internal abstract class OpcHdaRequest
    {
        public Guid RequestId { get; }
        public int OpcHdaClientTransactionId { get; }

        public int CancelId { get; }

        public int[] Errors { get; }

        protected OpcHdaRequest(Guid requestId, int opcHdaClientTransactionId, int cancelId, int[] errors)
        {
            RequestId = requestId;
            OpcHdaClientTransactionId = opcHdaClientTransactionId;
            CancelId = cancelId;
            Errors = errors;
        }
    }
}
