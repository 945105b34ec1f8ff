using System.Net;

namespace ch.AlraBex.Lantaria
{
	public static partial class ConnectivityUtil
	{
		public static T? GetFirstRespondingEndPoint<T>(this IEnumerable<T> endPoints, T preferredEndPoint) where T : EndPoint
		{
			if (preferredEndPoint != null && endPoints.Contains(preferredEndPoint) && IsAccessible(preferredEndPoint))
			{
				return preferredEndPoint;
			}
			return GetFirstRespondingEndPoint(endPoints, CancellationToken.None);
		}
	}
}
