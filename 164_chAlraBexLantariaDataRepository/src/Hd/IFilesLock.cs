using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IFilesLock : IDisposable
	{
		event EventHandler<IFilesLock, EnteredWriteLockEventArgs> EnteredWriteLock;

		void EnterReadLock();

		void ExitReadLock();

		void EnterUpgradeableReadLock();

		void ExitUpgradeableReadLock();

		void EnterWriteLock(Guid writeLockId, IEnumerable<IHdFileMapping> usedFileMappings = null, bool useAllFileMappings = true);

		void ExitWriteLock();
	}
}
