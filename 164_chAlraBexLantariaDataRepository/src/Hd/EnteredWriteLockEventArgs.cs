using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class EnteredWriteLockEventArgs : EventArgs
	{
		public Guid WriteLockId { get; }

		public IEnumerable<IHdFileMapping> UsedFileMappings { get; }

		public bool UseAllFileMappings { get; }

		public EnteredWriteLockEventArgs(Guid writeLockId, IEnumerable<IHdFileMapping> usedFileMappings, bool useAllFileMappings)
		{
			WriteLockId = writeLockId;
			UsedFileMappings = usedFileMappings ?? Enumerable.Empty<IHdFileMapping>();
			UseAllFileMappings = useAllFileMappings;
		}
	}
}
