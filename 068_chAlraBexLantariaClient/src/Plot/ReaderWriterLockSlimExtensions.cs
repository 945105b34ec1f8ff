using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal static class ReaderWriterLockSlimExtensions
{
	private sealed class LockSection : IDisposable
	{
		private readonly Action _exit;

		private bool _disposed;

		public LockSection(Action exit)
		{
			_exit = exit;
		}

		public void Dispose()
		{
			if (!_disposed)
			{
				_disposed = true;
				_exit();
			}
		}
	}

	public static IDisposable EnterReadLockSection(this ReaderWriterLockSlim readerWriterLock)
	{
		readerWriterLock.EnterReadLock();
		return new LockSection(readerWriterLock.ExitReadLock);
	}

	public static IDisposable EnterUpgradeableReadLockSection(this ReaderWriterLockSlim readerWriterLock)
	{
		readerWriterLock.EnterUpgradeableReadLock();
		return new LockSection(readerWriterLock.ExitUpgradeableReadLock);
	}

	public static IDisposable EnterWriteLockSection(this ReaderWriterLockSlim readerWriterLock)
	{
		readerWriterLock.EnterWriteLock();
		return new LockSection(readerWriterLock.ExitWriteLock);
	}
}
