/*
 * Holds an asynchronous attribute read for one item, named by its server handle, over a time range
 * and a list of attribute ids; unlike the tag requests it carries no tags. Cancel signals the
 * exposed token.
 */
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    internal class OpcHdaReadAttributeAsyncRequest : OpcHdaRequest
    {
        private readonly CancellationTokenSource _cancellationTokenSource;
        public CancellationToken CancellationToken { get; }
        public DateTime StartTime { get; }
        public DateTime EndTime { get; }

        public int ServerHandle { get; }

        public int[] AttributeIDs { get; }

        public OpcHdaReadAttributeAsyncRequest(Guid requestId, int opcHdaClientTransactionId, DateTime startTime, DateTime endTime, 
            int serverHandle, int cancelId, int[] attributeIDs, int[] errors) : base(requestId, opcHdaClientTransactionId, cancelId, errors)
        {
            // The times are stored as given, without the UTC conversion that the advise request
            // applies.
            StartTime = startTime;
            EndTime = endTime;
            ServerHandle = serverHandle;
            AttributeIDs = attributeIDs;
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken = _cancellationTokenSource.Token;
        }

        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }
    }
}
