/*
 * Carries an asynchronous read at a list of given timestamps for a set of tags, with its own
 * cancellation source whose token is exposed so the code handling the request can observe Cancel.
 */
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    internal class OpcHdaReadAtTimeAsyncRequest : OpcHdaRequestWithTags
    {
        public DateTime[] Timestamps { get; }

        private readonly CancellationTokenSource _cancellationTokenSource;
        public CancellationToken CancellationToken { get; }

        public OpcHdaReadAtTimeAsyncRequest(Guid requestId, int opcHdaClientTransactionId, int cancelId, DateTime[] timestamps, OpcHdaTag[] opcHdaTags, int[] errors) :
            base(requestId, opcHdaClientTransactionId, cancelId, opcHdaTags, errors)
        {
            Timestamps = timestamps;
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken = _cancellationTokenSource.Token;
        }

        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }
    }
}
