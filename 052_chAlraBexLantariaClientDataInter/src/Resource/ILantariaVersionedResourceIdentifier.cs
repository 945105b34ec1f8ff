using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Resource
{
	public interface ILantariaVersionedResourceIdentifier
	{
		Guid ResourceId { get; }

		long ServerVersion { get; }
	}
}
