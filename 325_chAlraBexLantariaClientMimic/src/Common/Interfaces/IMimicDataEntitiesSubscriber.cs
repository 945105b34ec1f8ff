/*
 * Read-only contract exposing the data entities a component subscribes to.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicDataEntitiesSubscriber
	{
		IEnumerable<IDataEntity> DataEntities { get; }
	}
}
