using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria;

namespace System.Net
{
	public static partial class IPAddressExtension
	{
		public static T GetFirstRespondingEndPoint<T>(IEnumerable<T> endPoints, TimeSpan? timeout, CancellationToken cancellationToken) where T : EndPoint
		{
			return ConnectivityUtil.GetFirstRespondingEndPoint(endPoints, timeout, cancellationToken);
		}
	}
}
