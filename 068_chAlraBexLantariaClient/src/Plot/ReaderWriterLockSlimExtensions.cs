using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal static class ReaderWriterLockSlimExtensions
{
	public static IDisposable EnterReadLockSection(this ReaderWriterLockSlim readerWriterLock)
	{
		return new EnterReadLockSlimSafe(readerWriterLock);
	}

	public static IDisposable EnterUpgradeableReadLockSection(this ReaderWriterLockSlim readerWriterLock)
	{
		return new TryEnterUpgradeableReadLockSlimSafe(readerWriterLock, Timeout.Infinite, out _);
	}

	public static IDisposable EnterWriteLockSection(this ReaderWriterLockSlim readerWriterLock)
	{
		return new EnterWriteLockSlimSafe(readerWriterLock);
	}
}
