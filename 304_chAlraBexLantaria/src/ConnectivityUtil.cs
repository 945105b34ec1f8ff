/*
 * Tests reachability by opening a TCP connection with a 10-second limit and reports the outcome as
 * a boolean, logging connection errors instead of throwing them. GetFirstRespondingEndPoint probes
 * many endpoints in parallel tasks and returns the first one to connect. It waits at most 30
 * seconds overall and returns the default when nothing connects in time. If the caller cancels
 * that wait, OperationCanceledException is rethrown, while cancellation inside a single probe just
 * counts as unreachable.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria
{
    public static partial class ConnectivityUtil
    {
        private const int MULTI_PING_TIMEOUT = 30000;
        /// <summary>
        /// Per-connection wait in milliseconds.
        /// </summary>
        private const int SYNC_PING_TIMEOUT = 10000;
        private static readonly Logger _logger = LoggerProvider.GetLogger(EncryptedStrings.Get(20329));

        public static bool IsAccessible(EndPoint endPoint, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Only IPEndPoint and DnsEndPoint are accepted, and port 0 is rejected with
            // ArgumentException.
            if (!TryGetHostAndIp(endPoint, out var host, out var port) || !port.HasValue || port == 0)
            {
                throw new ArgumentException(EncryptedStrings.Get(17761), EncryptedStrings.Get(18388));
            }
            return IsAccessible(host, port.Value, cancellationToken);
        }

        public static bool IsAccessible(this string host, int port, CancellationToken cancellationToken = default(CancellationToken))
        {
            return IsAccessibleTcp(host, port, cancellationToken);
        }

        public static T? GetFirstRespondingEndPoint<T>(this IEnumerable<T> endPoints, CancellationToken cancellationToken = default(CancellationToken)) where T : EndPoint
        {
            List<Task> list = new List<Task>();
            // At most one probe writes this: the first success checks and cancels the shared
            // source under its lock, so later successes see the cancellation and leave the result
            // alone.
            T foundEndpoint = default(T);
            CancellationTokenSource firstRespondingEndPointCancellationTokenSource = new CancellationTokenSource();
            _logger.Trace(EncryptedStrings.Get(18397), string.Join(EncryptedStrings.Get(18222), endPoints));
            foreach (T endPoint in endPoints)
            {
                T point = endPoint;
                list.Add(MonitoredTask.ExecuteTask(delegate
                {
                    bool flag;
                    try
                    {
                        // Probes get only the caller's token, so a first success does not abort
                        // connects already in flight; the wait below just stops blocking on them.
                        flag = IsAccessible(point, cancellationToken);
                    }
                    catch (ArgumentException ex)
                    {
                        // Unsupported endpoints are logged and skipped rather than failing the
                        // whole search.
                        _logger.Debug(ex, null);
                        return;
                    }
                    if (flag)
                    {
                        lock (firstRespondingEndPointCancellationTokenSource)
                        {
                            if (!firstRespondingEndPointCancellationTokenSource.IsCancellationRequested)
                            {
                                _logger.Trace(EncryptedStrings.Get(17694), point);
                                foundEndpoint = point;
                                firstRespondingEndPointCancellationTokenSource.Cancel();
                            }
                        }
                    }
                }, firstRespondingEndPointCancellationTokenSource.Token, EncryptedStrings.Get(18218)));
            }
            using CancellationTokenSource cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(firstRespondingEndPointCancellationTokenSource.Token, cancellationToken);
            try
            {
                // The linked token ends the wait early, by throwing, as soon as a probe succeeds
                // or the caller cancels; an empty endpoint list returns true at once and yields
                // default.
                if (!Task.WaitAll(list.ToArray(), 30000, cancellationTokenSource.Token))
                {
                    // Cancelling after a timeout stops a late success from writing foundEndpoint
                    // once the result has been decided.
                    firstRespondingEndPointCancellationTokenSource.Cancel();
                    _logger.Trace(EncryptedStrings.Get(18201), string.Join(EncryptedStrings.Get(18222), endPoints), 30000);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation caused by the first success is swallowed so that the found endpoint
                // is returned; only the caller's cancellation propagates.
                if (cancellationToken.IsCancellationRequested)
                {
                    firstRespondingEndPointCancellationTokenSource.Cancel();
                    throw;
                }
            }
            return foundEndpoint;
        }

        private static bool TryGetHostAndIp(EndPoint endPoint, out string host, out int? port)
        {
            switch (endPoint)
            {
                case IPEndPoint ep:
                    host = ep.Address.ToString();
                    port = ep.Port;
                    return true;
                case DnsEndPoint dnsEp:
                    host = dnsEp.Host;
                    port = dnsEp.Port;
                    return true;
                default:
                    host = null;
                    port = null;
                    return false;
            }
        }

        private static bool IsAccessibleTcp(string hostOrIpAddress, int port, CancellationToken cancellationToken)
        {
            try
            {
                using TcpClient tcpClient = new TcpClient();
                _logger.Trace(EncryptedStrings.Get(18102), hostOrIpAddress, port);
                // The client is disposed when the try block ends, so a successful probe closes its
                // connection at once.
                Task task = tcpClient.ConnectAsync(hostOrIpAddress, port);
                try
                {
                    // Returns false after SYNC_PING_TIMEOUT ms; the token cancels only the wait,
                    // not the connect itself.
                    if (!task.Wait(SYNC_PING_TIMEOUT, cancellationToken))
                    {
                        _logger.Debug(EncryptedStrings.Get(18078), hostOrIpAddress, port);
                        return false;
                    }
                }
                catch (OperationCanceledException ex)
                {
                    _logger.Debug($"{EncryptedStrings.Get(17984)}{hostOrIpAddress}{EncryptedStrings.Get(17961)}{port}{EncryptedStrings.Get(19540)}{SYNC_PING_TIMEOUT}{EncryptedStrings.Get(19470)}{cancellationToken.IsCancellationRequested}{EncryptedStrings.Get(20418)}", ex);
                    return false;
                }
            }
            catch (SocketException ex2)
            {
                _logger.Debug(ex2, $"{EncryptedStrings.Get(20417)}{hostOrIpAddress}{EncryptedStrings.Get(17961)}{port}");
                return false;
            }
            catch (Exception ex3)
            {
                _logger.Warning(ex3, $"{EncryptedStrings.Get(20398)}{hostOrIpAddress}{EncryptedStrings.Get(17961)}{port}");
                return false;
            }
            _logger.Debug(EncryptedStrings.Get(20367), hostOrIpAddress, port);
            return true;
        }
    }
}
