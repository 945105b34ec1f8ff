/*
 * Tracks a continuous advise on raw data: a polling interval, a cancellation token that Cancel
 * signals, and, for each entity, the timestamp up to which data has been read. An entity without a
 * stored timestamp starts from the request's start time, which is converted to UTC.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    internal class OpcHdaAdviseRawRequest : OpcHdaRequestWithTags
    {
        private readonly DateTime _startTime;

        private readonly CancellationTokenSource _cancellationTokenSource;
        public TimeSpan Interval { get; }

        private readonly Dictionary<ILantariaDataEntityIdentifier, DateTime> _lastReadTimestamps = new();

        public CancellationToken CancellationToken { get; }

        public OpcHdaAdviseRawRequest(Guid requestId, int opcHdaClientTransactionId, int cancelId, OpcHdaTag[] opcHdaTags,
            DateTime startTime, TimeSpan interval, int[] errors) : base(requestId, opcHdaClientTransactionId, cancelId, opcHdaTags, errors)
        {
            Interval = interval;
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken = _cancellationTokenSource.Token;
            _startTime = startTime.ToUniversalTime();
        }

        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }

        public DateTime GetLastReadTimestamp(ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            return _lastReadTimestamps.TryGetValue(dataEntityIdentifier, out var value) ? value : _startTime;
        }

        public void SetLastReadTimestamp(ILantariaDataEntityIdentifier dataEntityIdentifier, DateTime lastReadTimestamp)
        {
            // Adds the entry or replaces the earlier timestamp for the entity; the next
            // GetLastReadTimestamp returns this value.
            _lastReadTimestamps[dataEntityIdentifier] = lastReadTimestamp;
        }
    }
}
