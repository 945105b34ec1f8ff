using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
	internal static class ReaderWriterLockSlimExtensions
	{
		public static IDisposable ReadLock(this ReaderWriterLockSlim readerWriterLockSlim)
		{
			return new EnterReadLockSlimSafe(readerWriterLockSlim);
		}
	}
}
