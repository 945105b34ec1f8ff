using System;
using System.Collections.Concurrent;
using System.Threading;

namespace ch.AlraBex.Lantaria.Collections
{
	public static class BlockingCollectionExtensions
	{
		public static bool TryTakeSafe<T>(this BlockingCollection<T> collection, out T item, int millisecondsTimeout, CancellationToken cancellationToken)
		{
			item = default(T);
			if (collection == null)
			{
				return false;
			}
			try
			{
				return collection.TryTake(out item, millisecondsTimeout, cancellationToken);
			}
			catch (OperationCanceledException)
			{
				return false;
			}
			catch (ObjectDisposedException)
			{
				return false;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}
	}
}
