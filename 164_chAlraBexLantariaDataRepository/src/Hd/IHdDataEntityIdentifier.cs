using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataEntityIdentifier : IEquatable<IHdDataEntityIdentifier>
	{
		Guid DataEntityId { get; }

		int DataEntityRevision { get; }
	}
}
