using System.Net;

namespace ch.AlraBex.Lantaria
{
    public static partial class ConnectivityUtil
    {
        public static T? GetFirstRespondingEndPoint<T>(this IEnumerable<T> endPoints) where T : EndPoint
        {
            return GetFirstRespondingEndPoint(endPoints, CancellationToken.None);
        }

        public static T? GetFirstRespondingEndPoint<T>(this IEnumerable<T> endPoints, TimeSpan? timeout, CancellationToken cancellationToken) where T : EndPoint
        {
            if (!timeout.HasValue)
            {
                return GetFirstRespondingEndPoint(endPoints, cancellationToken);
            }
            using CancellationTokenSource cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cancellationTokenSource.CancelAfter(timeout.Value);
            return GetFirstRespondingEndPoint(endPoints, cancellationTokenSource.Token);
        }
    }
}
