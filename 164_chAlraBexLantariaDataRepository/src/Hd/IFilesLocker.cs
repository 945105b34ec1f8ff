using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IFilesLocker<TIdentifier>
	{
		IFilesLock CreateLock(TIdentifier identifier);

		IFilesLock CreateLock(IEnumerable<TIdentifier> identifiers);
	}
}
