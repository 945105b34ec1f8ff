using System.Net;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    public static partial class ConnectivityUtil
    {
        public static bool IsAccessible(this IPEndPoint endPoint, CancellationToken cancellationToken)
        {
            return IsAccessible(endPoint.Address.ToString(), endPoint.Port, cancellationToken);
        }
    }
}
